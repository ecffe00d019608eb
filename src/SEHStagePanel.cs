/*
 * Shows the player's highest score as a stage panel with star images, a name image, a coin
 * percentage and a target score, and offers a close button and a button to a second stage panel.
 * OnCreate looks up every child element by path, binds both buttons to one click handler and
 * applies language-specific sprites. OnShow relies on those stored references: on each show it
 * re-reads the highest score, picks one of five tiers and one of five sub-bands inside it, sets
 * every score-dependent sprite and writes the labels. Get_coinAdd repeats the score-to-coin
 * mapping without touching the UI. A pair of guide methods adds and removes extra listeners on the
 * close button.
 */
using UnityEngine;
using UnityEngine.UI;
public class SEHStagePanel : UIBoxBase
{
    /// <summary>
    /// Close button, added at runtime to the "Close" child in OnCreate; ButtonClick recognises it
    /// by its GameObject, and the guide methods at the end attach extra listeners to it.
    /// </summary>
    UIButton btnClose;
    //当前分数
    private int Score;
	/// <summary>
	/// Label holding the highest score; Score is parsed back from this text, so the label must only
	/// ever hold an integer string. Score then drives every tier and sub-band choice in OnShow.
	/// </summary>
	private UIText  textScore;
    /// <summary>
    /// Label for the multiplier score; it is set only in OnCreate, so unlike textScore it is not
    /// refreshed on later shows.
    /// </summary>
    private UIText textMultiply ;
    /// <summary>
    /// Coin percentage labels; OnShow writes the same Coin value with a "%" suffix into both, for
    /// example "5%" for a score of 3000.
    /// </summary>
    private UIText textCoin1;
    private UIText textCoin2;
    /// <summary>
    /// Target score label under Next/Describe/Levelup; it sits inside Describe, so it is hidden
    /// whenever Describe is deactivated.
    /// </summary>
    private UIText textPoint;
    //背景已经显示照片
    private UIImage m_BackGround;
    /// <summary>
    /// Stage heading under Score/Stage1; OnShow gives it and m_Stage2 the same sprite, chosen per
    /// tier.
    /// </summary>
    private UIImage m_stage;
    private UIImage m_Close;
    private UIImage m_Level;
    private UIImage m_Stage2;
    private UIImage m_Tese;
    /// <summary>
    /// The five star images form an ordered row; every sub-band in OnShow assigns all five, so
    /// nothing from an earlier show survives.
    /// </summary>
    private UIImage m_Star1;
    private UIImage m_Star2;
    private  UIImage m_Star3;
    private  UIImage m_Star4;
    private  UIImage m_Star5;
    /// <summary>
    /// Name image whose sprite OnShow picks per sub-band and per language.
    /// </summary>
    private  UIImage m_Name;
    private  UIImage m_Next_Top;
    private  UIImage m_Next_Icon;
    /// <summary>
    /// Nested image that shows what follows the current tier: the next tier's stage sprite, or
    /// dwjm_17 in the top tier.
    /// </summary>
    private  UIImage m_Next_Icon_next;
    private  UIImage m_Next_Button;
    private  UIImage m_Next_Levelup;
    private  UIImage m_Next_AddCoin;
    private  UIImage m_add1000;
    /// <summary>
    /// Image under Next/End, active only in the top tier (score above 95000), where it takes the
    /// place of Describe.
    /// </summary>
    private UIImage End;
    /// <summary>
    /// Coin percentage computed by OnShow, from 0 to 24, one step per sub-band.
    /// </summary>
    private int Coin;
    /// <summary>
    /// Target shown in textPoint: the upper bound of the current tier (2500, 10000, 45000 or
    /// 95000); the top tier branch does not assign it.
    /// </summary>
    private int Point;
    /// <summary>
    /// Next/Describe container, toggled opposite to End: active for scores up to 95000, inactive
    /// above.
    /// </summary>
    private GameObject Describe;
    /// <summary>
    /// Button added to Next/Button; a click opens the second stage panel.
    /// </summary>
    private   UIButton btnStage;
    /// <summary>
    /// Looks up every child element by its path relative to this panel and stores the references
    /// that VersionChange, OnShow and ButtonClick use; renaming a child in the prefab means
    /// updating the matching path string here.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();
      
        m_BackGround = GetElement<UIImage>("BackGround");//设置背景
        m_stage= GetElement<UIImage>("Score/Stage1/stage");//3、8、9、10行标题
       
      
        m_Level = GetElement<UIImage>("Level");//当前显示等级
        m_Close = GetElement<UIImage>("Close");//关闭
        m_Stage2 = GetElement<UIImage>("Stage2");//头部稿
        m_Tese = GetElement<UIImage>("Tese");
        // Stars are addressed as Star/1 to Star/5; OnShow fills them from Star1 upward.
        m_Star1 = GetElement<UIImage>("Star/1");
        m_Star2 = GetElement<UIImage>("Star/2");
        m_Star3 = GetElement<UIImage>("Star/3");
        m_Star4 = GetElement<UIImage>("Star/4");
        m_Star5 = GetElement<UIImage>("Star/5");
        m_Name = GetElement<UIImage>("Name");
        // The Next/... children make up the next-step area: top banner, icon with a nested next
        // image, button, and the two entries under Describe.
        m_Next_Top = GetElement<UIImage>("Next/Top");
        m_Next_Icon = GetElement<UIImage>("Next/Icon");
        m_Next_Icon_next = GetElement<UIImage>("Next/Icon/next");
        m_Next_Button = GetElement<UIImage>("Next/Button");
        m_Next_Levelup = GetElement<UIImage>("Next/Describe/Levelup");
        m_Next_AddCoin = GetElement<UIImage>("Next/Describe/AddCoin");
        // The UIButton component is added at runtime rather than found on the prefab, and it gets
        // its own click sound.
        btnClose = transform.Find("Close").gameObject.AddComponent<UIButton>();
        btnClose.pDefaultAudio = EAudio_UIBtn.Button2;
        btnClose.OnBindEventClick(ButtonClick);

        // Next/Button gets a UIButton as well, bound to the same handler; ButtonClick tells the
        // two apart by GameObject.
        btnStage = transform.Find("Next/Button").gameObject.AddComponent<UIButton>();
        btnStage.OnBindEventClick(ButtonClick);

        textScore = GetElement<UIText>("Score/Text");


        // First fill of the score label; OnShow writes it again, so this value only matters until
        // the first show.
        textScore.SetText((SEHPlayerData.Instance.pHighestScore).ToString());

        textMultiply = GetElement<UIText>("Score/Multiply");
       
        // The multiplier is written once here and never updated by OnShow.
        textMultiply.SetText((SEHPlayerData.Instance.pMultiplyScore).ToString());

        // Parsing the label back keeps Score equal to the displayed text; int.Parse throws if the
        // text is not an integer.
        Score = int.Parse(textScore.GetText());//分数

        textCoin1 = GetElement<UIText>("Tese/Coin1");//金币数量
        textCoin2 = GetElement<UIText>("Next/Describe/AddCoin/Coin2");//金币翻倍数量
        textPoint = GetElement<UIText>("Next/Describe/Levelup/Point");//下一关所需要分数
        // End must be found before VersionChange runs, since VersionChange sets its sprite.
        End = GetElement<UIImage>("Next/End");//最上面

         
         // Describe is kept as a GameObject because the panel only switches it active or inactive.
         Describe = transform.Find("Next/Describe").gameObject;//显示或影藏Describe

        // Must follow the lookups above, as it uses m_Next_Levelup, m_Next_AddCoin and End.
        VersionChange();//不同版本
    }

    /// <summary>
    /// 不同版本加载不同图片
    /// </summary>
    private void VersionChange()
    {
         // Swaps three next-area sprites for the _us set when LanguageSelect returns 1; any other
         // value keeps the prefab's own sprites. These three are set only here, once at creation,
         // whereas OnShow reapplies its sprites on every show.
         string GeneralAssetPath = "Image/SEHStagePanel/";//局部路径
        if (SystemCaller.Instance.LanguageSelect() == 1)
        {
            //等级背景
            m_Next_Levelup.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(GeneralAssetPath + "dwjm_15_us"));
            // Only the level-up image is resized to its sprite's native size; the coin and end
            // images keep their prefab size.
            m_Next_Levelup.image.SetNativeSize();//适应大小
            //奖币背景
            m_Next_AddCoin.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(GeneralAssetPath + "dwjm_16_us"));
           End.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(GeneralAssetPath + "dwjm_18_us"));
        }
    }

    /// <summary>
    /// Refreshes every score-dependent element each time the panel opens: it re-reads the highest
    /// score, loads the fixed and language-dependent sprites, selects a tier and a sub-band by
    /// score, and writes Coin and Point to the labels last, because the branches only assign the
    /// fields.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();

        // Relative path of the _us sprite set; the default sprites are loaded by full
        // Prefabs/UI/SEH/Texture paths.
        string GeneralAssetPath = "Image/SEHStagePanel/";//局部路径
     
       

        // Re-reading the player data here makes the panel reflect scores reached since it was
        // created.
        textScore.SetText((SEHPlayerData.Instance.pHighestScore).ToString());//设置当前分数

        // Score drives every branch below; a score of 3000, for example, lands in the second tier
        // and its first sub-band.
        Score = int.Parse(textScore.GetText());//分数

        // Background and close sprites are the same for every language and score.
        m_BackGround.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_1"));

        m_Close.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/xzgq_gb"));//关闭
        // LanguageSelect() == 1 selects the _us level, top banner, button and Tese sprites; any
        // other value uses the default textures.
        if (SystemCaller.Instance.LanguageSelect() == 1)
        {
            //美国版

            m_Level.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(GeneralAssetPath + "dwjm_2_us"));//出题2

            m_Next_Top.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(GeneralAssetPath+"dwjm_14_us"));

            m_Next_Button.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(GeneralAssetPath+ "dwjm_28_us"));

            m_Tese.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(GeneralAssetPath+"dwjm_6_us"));//点击奖励翻倍
        }
        else
        {
            //非美国版
            m_Next_Top.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_14"));//下一步图片

            m_Level.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_2"));//出题2
            m_Next_Button.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_28"));
            m_Tese.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_6"));//点击奖励翻倍
        }

        // The base next icon is the same in all tiers; only its nested next image changes.
        m_Next_Icon.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_13"));//闪烁

       
        // First tier: any score up to 2500, including zero and negative values, which fall into
        // its first sub-band with Coin 0.
        if (Score <= 2500)
        {
            // Point is the tier's upper bound, shown as the score needed to leave this tier.
            Point = 2500;
            m_stage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3"));//第二关
            m_Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3"));//头部
            // m_Next_Icon_next receives the sprite the following tier gives m_stage and m_Stage2,
            // here dwjm_3_2.
            m_Next_Icon_next.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_2"));//进度栏下一关
          
            // Below the top tier End is hidden and Describe shown, so the coin and target labels
            // are visible.
            End.gameObject.SetActive(false);//结束信息
            Describe.SetActive(true);//进度条信息显示
            // Each tier has five sub-bands; the nth sets Star1 to Star n to dwjm_5 and the rest to
            // dwjm_4, uses the nth name sprite of the tier, and sets Coin to the tier's first
            // value plus n minus one.
            if (Score < 500)
            {
                 // The name sprite comes from the _us set when LanguageSelect returns 1, otherwise
                 // from the default textures; every sub-band repeats this choice.
                 if (SystemCaller.Instance.LanguageSelect() == 1)
                     m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_7_us"));
                 else
                     m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_7")); 
                
                // Star1 gets dwjm_5 in every sub-band, so at least one star carries that sprite at
                // any score.
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                // Coin counts sub-bands from the lowest: 0 here, rising by one per sub-band up to
                // 24 in the last.
                Coin = 0;
            }
            else if (Score >= 500 && Score <= 1000)
            {
                // Entered for 500 through 1000; 500 itself lands here, so 499 gives Coin 0 and 500
                // gives Coin 1.
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_7_1_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_7_1"));
                 
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 1;
            }
            else if (Score > 1000 && Score <= 1500)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_7_2_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_7_2"));

               
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 2;
            }
            else if (Score > 1500 && Score <= 2000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_7_3_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_7_3"));


               
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 3;
            }
            else if (Score > 2000 && Score <= 2500)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_7_4_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_7_4"));


               
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                Coin = 4;
            }
        }
        else if(Score>2500 && Score <= 10000)
        {
            // Second tier, 2501 to 10000: target 10000 and Coin 5 to 9.
            Point = 10000;
         
            m_stage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_2"));//第三关
            m_Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_2"));//头部
            // dwjm_3_3 matches the sprite the third tier gives m_stage and m_Stage2.
            m_Next_Icon_next.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_3"));//进度栏下一关

            End.gameObject.SetActive(false);//结束信息
            Describe.SetActive(true);//进度条信息显示
            // Earlier branches already ensure Score is above 2500, so only the upper bound is
            // tested; 3000 gives the dwjm_8 name, one dwjm_5 star and Coin 5.
            if (Score <= 4000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_8_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_8"));


               
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 5;
            }
            else if (Score > 4000 && Score <= 5500)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_8_1_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_8_1"));

              
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 6;
            }
            else if (Score > 5500 && Score <= 7000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_8_2_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_8_2"));


               
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 7;
            }
            else if (Score > 7000 && Score <= 8500)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_8_3_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_8_3"));


                 
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 8;
            }
            else if (Score > 8500 && Score <= 10000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_8_4_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_8_4"));


                
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                Coin = 9;
            }
        }
        else if (Score > 10000 && Score <= 45000)
        {
            // Third tier, 10001 to 45000, target 45000; its sub-bands differ in width: 5000 for
            // the first, 10000 for the next two, 5000 for the last two.
            Point = 45000;
         
            m_stage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_3"));//第四关
            m_Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_3"));//头部
            m_Next_Icon_next.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_4"));//进度栏下一关

            End.gameObject.SetActive(false);//结束信息
            Describe.SetActive(true);//进度条信息显示
            // Score is already above 10000 here; 12000 gives the dwjm_9 name, one dwjm_5 star,
            // Coin 10 and target 45000.
            if (Score <= 15000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_9_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_9"));
                  
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 10;
            }
            else if (Score > 15000 && Score <= 25000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_9_1_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_9_1"));


               
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 11;
            }
            
            else if (Score > 25000 && Score <= 35000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_9_2_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_9_2"));


               
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 12;
            }
            
            else if (Score > 35000 && Score <= 40000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_9_3_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_9_3"));


                
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 13;
            }
            else if (Score > 40000 && Score <= 45000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_9_4_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_9_4"));


               
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                Coin = 14;
            }
        }
        else if (Score > 45000 && Score <= 95000)
        {
            // Fourth tier, 45001 to 95000: target 95000 and Coin 15 to 19.
            Point = 95000;
          
            m_stage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_4"));//第五关
            m_Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_4"));//头部
            m_Next_Icon_next.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_5"));//进度栏下一关

            End.gameObject.SetActive(false);//结束信息
            Describe.SetActive(true);//进度条信息显示
            // Here the first sub-band excludes 55000 and the second includes it, so 54999 gives
            // Coin 15 and 55000 gives Coin 16.
            if (Score < 55000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_10_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_10"));


                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 15;
            }
            else if (Score >= 55000 && Score <= 65000)
            {
                // Every other sub-band in this tier excludes its lower bound; this one covers
                // 55000 through 65000 inclusive.
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_10_1_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_10_1"));

              
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 16;
            }
            else if (Score > 65000 && Score <= 75000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_10_2_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_10_2"));

              
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 17;
            }
            else if (Score > 75000 && Score <= 85000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_10_3_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_10_3"));


               
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 18;
            }
            else if (Score > 85000 && Score <= 95000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_10_4_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_10_4"));


                
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                Coin = 19;
            }
        }

     
        
        else if (Score > 95000 )
        {
            // Top tier, any score above 95000: with no further tier, the nested next image uses
            // dwjm_17 and End replaces Describe.
            m_stage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_5"));//第五关
            m_Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_5"));//头部
            m_Next_Icon_next.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_17"));//进度栏结束

            // Point is not assigned in this branch, so it keeps whatever an earlier show stored,
            // or 0 on the first show; textPoint lies inside the now hidden Describe.
            End.gameObject.SetActive(true);
            Describe.SetActive(false);
            // Sub-bands 95001–115000, 115001–125000, 125001–145000, 145001–165000 and above 165000
            // give Coin 20 to 24.
            if (Score <= 115000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_11_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_11"));

         
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 20;
            }
            else if (Score > 115000 && Score <= 125000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_11_1_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_11_1"));


               
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 21;
            }
            else if (Score > 125000 && Score <= 145000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_11_2_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_11_2"));


               
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 22;
            }
            else if (Score > 145000 && Score <= 165000)
            {
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_11_3_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_11_3"));


                
                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_4"));
                Coin = 23;
            }
            else if (Score > 165000)
            {
                // Open-ended last band: any score above 165000, however large, gives Coin 24 and
                // five dwjm_5 stars.
                if (SystemCaller.Instance.LanguageSelect() == 1)
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHStagePanel/dwjm_11_4_us"));
                else
                    m_Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_11_4"));


                m_Star1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                m_Star5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_5"));
                Coin = 24;
            }
        }
        
         // Every path above assigns Coin, so both labels always show a value, for example "24%"
         // for a score of 200000.
         textCoin1.SetText(Coin.ToString()+"%");
        textCoin2.SetText(Coin.ToString() + "%");
        // Shows the tier target, for example 45000 for a score of 12000.
        textPoint.SetText(Point.ToString());
      
      
        
    }

    /// <summary>
    /// 根据分数算出当前能赢得金币
    /// </summary>
    public int Get_coinAdd(int score)
    {
        // Returns the same value OnShow stores in Coin for the same score, checked band by band,
        // but touches no UI, so it can be called with any score. Bands are tested in ascending
        // order; together they cover every int, so the starting 0 is only returned through the
        // first band.
        int endCoin = 0;


        // Zero and negative scores fall here and return 0.
        if (score < 500)
        {
            endCoin = 0;
        }
        else if (500 <= score && score <= 1000)
        {
            // Both 500 and 1000 are included, so 1000 returns 1 and 1001 returns 2.
            endCoin = 1;
        }
        else if (1000 < score && score <= 1500)
        {
            endCoin = 2;
        }
        else if (1500 < score && score <= 2000)
        {
            endCoin = 3;
        }
        else if (2000 < score && score <=  2500)
        {
            endCoin = 4;
        }
        else if (2500 < score && score <= 4000)
        {
            endCoin = 5;
        }
        else if (4000 < score && score <=  5500)
        {
            endCoin = 6;
        }
        else if (5500 < score && score <= 7000)
        {
            endCoin = 7;
        }
        else if (7000 < score && score <= 8500)
        {
            endCoin = 8;
        }
        else if (8500 < score && score <= 10000)
        {
            endCoin =9;
        }

       
        else if (10000 < score && score <= 15000)
        {
            endCoin = 10;
        }
        else if (15000 < score && score <= 25000)
        {
            endCoin = 11;
        }
        else if (25000 < score && score <= 35000)
        {
            endCoin = 12;
        }
        else if (35000 < score && score <= 40000)
        {
            endCoin = 13;
        }
        else if (40000 < score && score <= 45000)
        {
            endCoin = 14;
        }
        
        else if (45000 < score && score < 55000)
        {
            // The only band with an exclusive upper bound: 54999 returns 15 and 55000 returns 16,
            // as in OnShow.
            endCoin = 15;
        }
        else if (55000 <= score && score <= 65000)
        {
            endCoin = 16;
        }
        else if (65000 < score && score <= 75000)
        {
            endCoin = 17;
        }
        else if (75000 < score && score <= 85000)
        {
            endCoin = 18;
        }
        else if (85000 < score && score <= 95000)
        {
            endCoin = 19;
        }
        
        else if (95000 < score && score <= 115000)
        {
            // Scores above 95000 keep counting upward; these bands match the top tier of OnShow
            // exactly.
            endCoin = 20;
        }
        else if (115000 < score && score <= 125000)
        {
            endCoin = 21;
        }
        else if (125000 < score && score <= 145000)
        {
            endCoin = 22;
        }
        else if (145000 < score && score <= 165000)
        {
            endCoin = 23;
        }
        else if (score > 165000)
        {
            // No upper limit: int.MaxValue also returns 24.
            endCoin = 24;
        }

        return endCoin;
    }
    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="_obj">需点击的物体</param>
    private void ButtonClick(GameObject _obj)
    {
      
        // Compares the clicked GameObject with each button's own; a click from any other object
        // does nothing.
        if (_obj == btnClose.gameObject)
        {
            // Hides this panel first, then asks the current game state for the main panel and
            // shows it.
            Hide();
            SEHMainPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();//当前类实例化
            // The null check skips Show when no main panel is returned; this panel stays hidden
            // either way.
            if (null != panel)
            {
                panel.Show();//显示 SEHMainPanel
            }
        }

        else if (_obj == btnStage.gameObject)
            {
                // Unlike the close path, this one does not hide the current panel before showing
                // the second stage panel.
                SEHStage2Panel stage2Panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStage2Panel>();//当前类实例化
                if (null != stage2Panel)
                {
                    stage2Panel.Show();//显示 SEHStage2Panel
                }
            }
        
    }
    /// <summary>
    /// Adds an extra listener to the close button alongside the ButtonClick binding; calling it
    /// twice with the same delegate adds it twice.
    /// </summary>
    public void SetGuideUseObject(Transform _parent,UIButton.VoidDelegate _vd)
    {
        btnClose.onClick += _vd;
    }
    /// <summary>
    /// Removes one occurrence of a delegate added by SetGuideUseObject; the same delegate instance
    /// must be passed, or nothing is removed.
    /// </summary>
    public void ResetGuideUseObject(UIButton.VoidDelegate _vd)
    {
        btnClose.onClick -= _vd;
    }

}

/*
 * Drives the in-run HUD. Each frame, Update reads the current player from SEHCharacterManager,
 * adds to the score in SEHGameData, mirrors the coin count, ramps time scale back up after a
 * revive, and shows, fills and stacks the four power-up countdown icons. Other game code calls the
 * public methods to start the revive slow-down, show the big multiplier, play the hoe effect, or
 * open the revive or settlement panel after a delay. Time.timeScale is shared state: OnShow may
 * freeze it for a gift prompt, and ShowGift, Hide and the end of the revive ramp set it back to 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SEHRunningPanel : UIBoxBase
{
    // 按钮类
    private UIButton btnPause;

    // 文本类
    private Text textScore;
    private Text textMultiply;// 顶部倍数文本
    private Text textMultiplyBig;// 屏幕中间大倍数文本
    private Text textMultiplySmall;// 屏幕中间小倍数文本
    private Text textCoin;

    // 图片类
    private UIImage imageStage;
    private Image imageMagnetCD;
    private Image imageShieldCD;
    private Image imageDScoreCD;
    private Image imageDCoinCD;

    // 原始位置
    private Vector3 m_fCDPos = new Vector3(-269, -540, 0);

    // 游戏倍数的不同显示类
    private GameObject multiplyBigObj;
    private GameObject multiplySmallObj;


    private bool m_bIsReviveSlowMotion;// 是否在复活慢动作
    private float m_fReviveSlowMotionValue; // 慢动作速度

    private bool m_bIsCheckMultiplySmall;

    /// <summary>
    /// Caches every HUD reference by hierarchy path once; if a child is renamed or moved, Find
    /// returns null and the GetComponent call after it throws.
    /// </summary>
    protected override void OnCreate()
    {
        base.OnCreate();

        this.btnPause = GetElement<UIButton>("BtnPause");
        this.btnPause.OnBindEventClick(ButtonClick);

        this.textScore = transform.Find("Score/Text").GetComponent<Text>();
        this.textMultiply = transform.Find("MultiplyText").GetComponent<Text>();
        this.textCoin = transform.Find("CoinPanel/Text").GetComponent<Text>();
        this.imageStage = GetElement<UIImage>("Score/Stage/GameObject");
        this.imageMagnetCD = transform.Find("MagnetCountDown/Image").GetComponent<Image>();
        this.imageShieldCD = transform.Find("ShieldCountDown/Image").GetComponent<Image>();
        this.imageDScoreCD = transform.Find("DScoreCountDown/Image").GetComponent<Image>();
        this.imageDCoinCD = transform.Find("DCoinCountDown/Image").GetComponent<Image>();

        this.textMultiplyBig = transform.Find("UI_10009/MultiplyText").GetComponent<Text>();
        this.textMultiplySmall = transform.Find("UI_10010/MultiplyText").GetComponent<Text>();
        this.multiplyBigObj = transform.Find("UI_10009").gameObject;
        this.multiplySmallObj = transform.Find("UI_10010").gameObject;

        // Lerp(0, 1, 0.2) is 0.2, so the step is 0.2 * 0.04 = 0.008 time scale per frame; starting
        // from 0.1, the ramp back to 1 takes about 113 frames.
        m_fReviveSlowMotionValue = Mathf.Lerp(0.0f, 1.0f, 0.2f) * 0.04f;
    }

    void Update()
    {
        // With no player the whole frame is skipped, including the revive ramp and the countdown
        // icons.
        SEHCharacter player = SEHCharacterManager.Instance.pPlayer;
        if (player == null)
        {
            return;
        }

        // Score only grows while the character is not stopped; the coins and icons below still
        // refresh.
        if (!player.pCharacterLogic.IsStopBehavior())
        {
            int multiplet = 1;
            if (player.pIsDoubleScore)
            {
                multiplet = 2;
            }

            // 更新分数
            SEHGameData.Instance.pScore += player.pCharacterLogic.GetPlayerCurSpeed() * multiplet * SEHPlayerData.Instance.pMultiplyScore;
            int score = (int)SEHGameData.Instance.pScore;

            textScore.text = score.ToString();
        }

        // 更新金币值
        textCoin.text = SEHGameData.Instance.pCoin.ToString();
          
        // 是否在复活慢动作
        if (m_bIsReviveSlowMotion)
        {
            // Adds a fixed step every frame until the scale reaches 1, then clamps it there and
            // ends the ramp, so it cannot overshoot.
            Time.timeScale += m_fReviveSlowMotionValue;
            if (Time.timeScale >= 1.0f)
            {
                Time.timeScale = 1.0f;
                m_bIsReviveSlowMotion = false;
            }
        }

        // 某些条件下检查倍数显示问题
        if (m_bIsCheckMultiplySmall)
        {
            // The flag is set by ShowMultiplyBig; once double score has ended, the centre display
            // drops back to the small multiplier. If double score is not active yet on the next
            // frame, the switch happens at once.
            if (!player.pIsDoubleScore)
            {
                ShowMultiplySmall();
                m_bIsCheckMultiplySmall = false;
            }
        }

        // CD时
        int index = 0;

        // 磁铁CD
        if (player.pIsMagnet)
        {
            // The activeSelf check avoids calling SetActive every frame when nothing has changed.
            if (!imageMagnetCD.transform.parent.gameObject.activeSelf)
            {
                imageMagnetCD.transform.parent.gameObject.SetActive(true);
            }

            // The fill empties over ten units of the power-up timer: a timer of 4 gives 0.6. Unity
            // clamps fillAmount to the range 0 to 1.
            imageMagnetCD.fillAmount = 1 - player.pCurMagnetTime / 10;
            // index counts the icons already placed this frame. Active icons therefore stack
            // upward from m_fCDPos, 160 units apart, in the order magnet, double coin, double
            // score, shield. With only double score and shield active, they sit at y -540 and
            // -380.
            imageMagnetCD.transform.parent.localPosition = new Vector3(m_fCDPos.x, m_fCDPos.y + index * 160, 0);
            index++;
        }
        else
        {
            if (imageMagnetCD.transform.parent.gameObject.activeSelf)
            {
                imageMagnetCD.transform.parent.gameObject.SetActive(false);
            }
        }

        // 双倍金币CD
        if (player.pIsDoubleCoin)
        {
            if (!imageDCoinCD.transform.parent.gameObject.activeSelf)
            {
                imageDCoinCD.transform.parent.gameObject.SetActive(true);
            }

            imageDCoinCD.fillAmount = 1 - player.pCurDoubleCoinTime / 10;
            imageDCoinCD.transform.parent.localPosition = new Vector3(m_fCDPos.x, m_fCDPos.y + index * 160, 0);
            index++;
        }
        else
        {
            if (imageDCoinCD.transform.parent.gameObject.activeSelf)
            {
                imageDCoinCD.transform.parent.gameObject.SetActive(false);
            }
        }

        // 双倍分数CD
        if (player.pIsDoubleScore)
        {
            if (!imageDScoreCD.transform.parent.gameObject.activeSelf)
            {
                imageDScoreCD.transform.parent.gameObject.SetActive(true);
            }

            imageDScoreCD.fillAmount = 1 - player.pCurDoubleScoreTime / 10;
            imageDScoreCD.transform.parent.localPosition = new Vector3(m_fCDPos.x, m_fCDPos.y + index * 160, 0);
            index++;
        }
        else
        {
            if (imageDScoreCD.transform.parent.gameObject.activeSelf)
            {
                imageDScoreCD.transform.parent.gameObject.SetActive(false);
            }
        }
       
        // 护盾CD
        if (player.pIsSuper)
        {
            if (!imageShieldCD.transform.parent.gameObject.activeSelf)
            {
                imageShieldCD.transform.parent.gameObject.SetActive(true);
            }

            imageShieldCD.fillAmount = 1 - player.pCurSuperTime / 10;
            imageShieldCD.transform.parent.localPosition = new Vector3(m_fCDPos.x, m_fCDPos.y + index * 160, 0);
            index++;
        }
        else
        {
            if (imageShieldCD.transform.parent.gameObject.activeSelf)
            {
                imageShieldCD.transform.parent.gameObject.SetActive(false);
            }
        }

        // The stage badge is worked out again every frame from the truncated score, through
        // SEHMainPanel.GetStage.
        this.imageStage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(SEHMainPanel.GetStage((int)SEHGameData.Instance.pScore)));
    }

    // 改变字体图片的父节点
    public void ChangeImageStageParent(Transform _trans)
    {
        // Update keeps setting this image's sprite wherever it is reparented.
        imageStage.transform.parent = _trans;
    }

    // 显示大倍数
    public void ShowMultiplyBig()
    {
        // Switches to the big centre multiplier and arms the check in Update that later swaps it
        // for the small one.
        multiplyBigObj.SetActive(true);
        multiplySmallObj.SetActive(false);
        textMultiply.gameObject.SetActive(false);

        m_bIsCheckMultiplySmall = true;
    }

    // 显示小倍数
    private void ShowMultiplySmall()
    {
        multiplyBigObj.SetActive(false);
        multiplySmallObj.SetActive(true);
        textMultiply.gameObject.SetActive(false);
    }

    // 开始复活慢动作
    public void StarReviveSlowMotion()
    {
        // Drops time to a tenth of normal speed; Update then raises it by a fixed step each frame.
        Time.timeScale = 0.1f;
        m_bIsReviveSlowMotion = true;
    }

    protected override void OnShow()
    {
        base.OnShow();
        this.textScore.text = "0";
        this.textCoin.text = "0";
        // Resets the display for a new run. The big text shows double the player multiplier, so 3
        // becomes 6, and only the top multiplier text stays visible.
        this.textMultiply.text = SEHPlayerData.Instance.pMultiplyScore.ToString();

        this.textMultiplyBig.text = (SEHPlayerData.Instance.pMultiplyScore * 2).ToString();
        this.textMultiplySmall.text = SEHPlayerData.Instance.pMultiplyScore.ToString();

        m_bIsCheckMultiplySmall = false;
        multiplyBigObj.SetActive(false);
        multiplySmallObj.SetActive(false);
        textMultiply.gameObject.SetActive(true);

        //单局计数增加
        if (!SEHPlayerData.Instance.pIsGuide)
        {
            // Runs are counted only outside the guide, so guide runs do not count toward the gift
            // threshold.
            SEHPlayerData.Instance.pGameTime++;
        }

        if (SingletonNoMono<SystemCaller>.Instance.DropB_Function() == 1 && SEHPlayerData.Instance.pGameTime >= 3)
        {
            // From the third counted run, when SystemCaller's flag returns 1, the game is frozen
            // before the gift prompt opens; ShowGift restores normal time when it is called back.
            Time.timeScale = 0.0f;
            UIManager.Instance.GiftClick(12, ShowGift, 0);
        }
    }

    private void BeforeShowGift()
    {
        Time.timeScale = 0.0f;
    }

    private void  ShowGift(bool isbool)
    {
        // Restores normal time whatever value the callback passes.
        Time.timeScale = 1.0f;
    }
 
    public override void Hide()
    {
        base.Hide();
        // Leaving the HUD resets time to normal, so a freeze or slow-down does not carry over to
        // the next panel.
        Time.timeScale = 1.0f;
    }

    private void ButtonClick(GameObject _obj)
    {
        // 点击暂停
        if (_obj == btnPause.gameObject)
        {
            // Pause is ignored while the character is stopped and during guide steps 1 and 2.
            if (SEHCharacterManager.Instance.pPlayer.pCharacterLogic.IsStopBehavior())
            {
                return;
            }

            if (SEHPlayerData.Instance.pGuideID == 1 || SEHPlayerData.Instance.pGuideID == 2)
            {
                return;
            }

            // Hide also resets Time.timeScale to 1 before the pause panel is shown.
            Hide();
           
            SingletonNoMono<SystemCaller>.Instance.OnEvent("interrupt", "pause", "1");
        
            // 界面切换到暂停界面
            SEHStopPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStopPanel>();
            if (null != panel)
            {
                panel.Show();
            }
        }
    }

    public void ShowRevivePanel()
    {
        StartCoroutine(IDelayedRevivePanel());
    }

    public void ShowSettlementPanel()
    {
        StartCoroutine(IDelayedSettlementPanel());
    }

    IEnumerator IDelayedRevivePanel()
    {
        // WaitForSeconds counts scaled time, so a frozen or slowed time scale stretches this
        // delay.
        yield return new WaitForSeconds(2.5f);

        SEHRevivePanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHRevivePanel>();
        if (null != panel)
        {
            panel.Show();
        }
    }

    IEnumerator IDelayedSettlementPanel()
    {
        yield return new WaitForSeconds(2.5f);     

        // Reports the failure before the settlement panel opens.
        SingletonNoMono<SystemCaller>.Instance.FailLevel("Fail");
        // 死亡直接结算,面板切换
        SEHSettlementPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHSettlementPanel>();
        if (null != panel)
        {
            panel.Show();
        }

        
    }



    public void CreateGetHoeEff()
    {
        // The effect is parented to this panel at its centre with unit scale, so it shows inside
        // the HUD.
        GameObject _eff = SEHEffectManage.Instance.CreateEffect("UI_20007", SEHEffectType.Game);
        _eff.transform.parent = transform;
        _eff.transform.localPosition = Vector3.zero;
        _eff.transform.localScale = Vector3.one;

        StartCoroutine(DelayedDestroyGetHoeEff(_eff));
    }

    IEnumerator DelayedDestroyGetHoeEff(GameObject _obj)
    {
        // After 3 seconds of scaled time, the effect is handed back to the effect manager for
        // removal.
        yield return new WaitForSeconds(3.0f);

        SEHEffectManage.Instance.ClearAssignEffect(_obj, SEHEffectType.Game);      
    }
}

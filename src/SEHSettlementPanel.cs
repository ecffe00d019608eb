/*
 * End-of-run results panel. Each time it is shown, it reports the finished level and raises the
 * high score outside the guide. It credits the run's coins plus a percentage bonus to the player,
 * marks missions whose thresholds were met, and saves. Update then animates the score and coin
 * counters toward their targets, and a successful purchase of type 3 credits the coins a second
 * time and doubles the displayed target. Purchase notifications are registered in OnShow and
 * removed in OnHide. SetGuideUseObject and ResetGuideUseObject work as a pair to lend the close
 * button to the guide and give it back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SEHSettlementPanel : UIBoxBase,IPurchase
{
    private UIButton btnClose;
    private UIButton btnBegin;
    private UIButton btnMineral; 
    private UIButton btnDoubleCoin;

    private UIImage doubleDoneObj;
    private UIImage imageDoubleCoinText;
    private UIImage imageDoubleCoinText2;
    private UIImage ImageBegin;
    private UIImage imageScoreXiantiao;

    private float m_fCurScore;
    private float m_fCurCoin;
    private int m_iGotoScore;
    private int m_iGotoCoin;
    private int m_iCoinData;

    private UIText textScore;
    private UIText textMultiply;
    private UIText textCoin;

    /// <summary>
    /// Multiplier on the coin target shown by Update; it stays 1 until onPurchaseSuccessed sets it
    /// to 2.
    /// </summary>
    private int m_iDoubleCoinValue = 1;
    /// <summary>
    /// Frame time added up in Update; the counter animation only starts once this reaches 1.2
    /// seconds.
    /// </summary>
    private float m_fTime;

    /// <summary>
    /// m_iCoinAdd is the bonus percentage from the stage panel, and m_iCoinAddCount is the bonus
    /// coin count added to the displayed target. m_iCoinAddCount is only set when
    /// DelayedShowAddCoinEff reaches its second step.
    /// </summary>
    private int m_iCoinAdd;
    private int m_iCoinAddCount;
    private UIText textAddCoin;

    private GameObject m_AddCoinEff1;
    private GameObject m_AddCoinEff2;
    

    /// <summary>
    /// Parent the close button had before SetGuideUseObject moved it; ResetGuideUseObject restores
    /// entry 0 and then clears the list.
    /// </summary>
    private List <Transform> m_lstSaveParent = new List<Transform>();

    /// <summary>
    /// Local position of the close button before the guide moved it, put back by
    /// ResetGuideUseObject.
    /// </summary>
    private Vector3 btnClosePos = Vector3.zero;

    protected override void OnCreate()
    {
        base.OnCreate();

        doubleDoneObj = GetElement<UIImage>("DoubleDone");

        btnClose = GetElement<UIButton>("BGFrame/BtnClose");
        btnClose.pDefaultAudio = EAudio_UIBtn.Button2;
        btnClose.OnBindEventClick(ButtonClick);
        btnBegin = GetElement<UIButton>("BtnBegin");
        btnBegin.OnBindEventClick(ButtonClick);
        btnMineral = GetElement<UIButton>("BtnMineral");
        btnMineral.OnBindEventClick(ButtonClick);
        btnDoubleCoin = GetElement<UIButton>("BtnDoubleCoinAnim/BtnDoubleCoin");
        btnDoubleCoin.OnBindEventClick(ButtonClick);

        imageDoubleCoinText = GetElement<UIImage>("BtnDoubleCoinAnim/BtnDoubleCoin/Text");
        imageDoubleCoinText2 = GetElement<UIImage>("BtnDoubleCoinAnim/BtnDoubleCoin/Text2");
        textScore = GetElement<UIText>("Score/Text");
        textMultiply = GetElement<UIText>("Score/MultiplyText");
        textCoin = GetElement<UIText>("CoinParent/CoinText");
        ImageBegin = GetElement<UIImage>("BtnBegin/Image2");
        imageScoreXiantiao = GetElement<UIImage>("Score/xiantiao");

        textAddCoin = GetElement<UIText>("UI_10014/word/Text");
        

        m_AddCoinEff1 = this.transform.Find("UI_20004").gameObject;
        m_AddCoinEff2 = this.transform.Find("UI_10014").gameObject;
        // Runs last because it changes elements that the lookups above have just found.
        VersionChange();
    }

    private void VersionChange() 
    {
        string path = "Image/SEHSettlementPanel/";
        // When LanguageSelect returns 1, the panel swaps in the "_us" sprites and hides the second
        // text image, the done marker and the double-coin button.
        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
        {
            imageDoubleCoinText.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "jieshuan_2_A_us"));
            imageDoubleCoinText.image.SetNativeSize();
            imageDoubleCoinText.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            imageDoubleCoinText2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "jieshuan_3_us"));

            doubleDoneObj.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "jieshuan_2_A_us"));

            imageDoubleCoinText2.gameObject.SetActive(false);
            doubleDoneObj.gameObject.SetActive(false);
            ImageBegin.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "jieshuan_4_us"));

            btnDoubleCoin.gameObject.SetActive(false);
        }
    }

    protected override void OnShow()
    {
        base.OnShow();

        SingletonNoMono<SystemCaller>.Instance.FinishLevel(SEHPlayerData.Instance.pGameTime.ToString());

        // Stays true while the panel is shown; OnHide sets it back to false.
        SEHPlayerData.Instance.isVictory_flag = true;
        // Registering lets onPurchaseSuccessed receive the result of the double-coin order.
        PurchaseManager.Instance.RegisterNotify(this);
        doubleDoneObj.gameObject.SetActive(false);

        int _score = (int)SEHGameData.Instance.pScore;
        int _coin = SEHGameData.Instance.pCoin;
        textMultiply.SetText(SEHPlayerData.Instance.pMultiplyScore.ToString());
        // The high score only changes outside a guide run; a guide run instead schedules the
        // official-account panel.
        if (!SEHGuideManage.Instance.IsGuideGaming())
        {
            if (SEHPlayerData.Instance.pHighestScore < _score)
            {
                SEHPlayerData.Instance.pHighestScore = _score;
            }
        }
        else 
        {
            StartCoroutine(OfficialPanel());
        }

        SEHStagePanel stagePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStagePanel>();
        // The bonus percentage depends on the highest score, which may have just been raised
        // above.
        m_iCoinAdd = stagePanel.Get_coinAdd(SEHPlayerData.Instance.pHighestScore);
        // The float result is truncated, for example 150 coins at 20 percent gives 30. A result of
        // 0, as with 3 coins at 20 percent (0.6), becomes 1, so the bonus is at least 1 coin.
        int AddCoin = (int)(SEHGameData.Instance.pCoin * m_iCoinAdd * 0.01f);
        if (AddCoin == 0)
        {
            AddCoin = 1;
        }
        // Run coins plus bonus, for example 150 + 30 = 180. The same amount is credited again on a
        // successful double purchase.
        m_iCoinData = AddCoin + _coin;
        SEHPlayerData.Instance.pCoin += m_iCoinData;

        // Missions only move from NoFinsh to Finsh. Mission 2 compares the run's coins before the
        // bonus.
        if (_score >= SEHPlayerData.Instance.pMissionScore && SEHPlayerData.Instance.pMission1 == MissionType.NoFinsh)
        {
            SEHPlayerData.Instance.pMission1 = MissionType.Finsh;
        }
        if (SEHGameData.Instance.pCoin >= SEHPlayerData.Instance.pMissionCoin && SEHPlayerData.Instance.pMission2 == MissionType.NoFinsh)
        {
            SEHPlayerData.Instance.pMission2 = MissionType.Finsh;
        }
        if (SEHGameData.Instance.pSurpassNPCCount >= SEHPlayerData.Instance.pMissionNPCCount && SEHPlayerData.Instance.pMission3 == MissionType.NoFinsh)
        {
            SEHPlayerData.Instance.pMission3 = MissionType.Finsh;
        }

        
        // The counters restart from zero so that Update animates them up from nothing.
        m_fCurScore = 0;
        m_fCurCoin = 0;
        textScore.SetText("0");
        textCoin.SetText("0");
        SEHAudioManager.Instance.PlayAudio("jisuan", false, true, AudioType.Sound);
        SEHAudioManager.Instance.StopBackground();
        SEHAudioManager.Instance.PlayAudio("jiesuanbeijing",false, true, AudioType.BgMusic);
        SEHGuideManage.Instance.OpenGuideSettlement();
        // The coin effect only plays when both the percentage and the run's coins are nonzero.
        // Otherwise m_iCoinAddCount is not set here, and the animated coin target is the run's
        // coins times the multiplier.
        if (m_iCoinAdd != 0 && _coin != 0)
        {
            SEHRunningPanel runningPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHRunningPanel>();
            runningPanel.ChangeImageStageParent(transform);
            StartCoroutine(DelayedShowAddCoinEff());
        }
        // A run with no coins gets no double-coin offer.
        if (_coin == 0)
        {
            btnDoubleCoin.gameObject.SetActive(false);
        }

        // Saves after every player-data change made above.
        SEHPlayerData.Instance.Save();

        // Bit 0 of ADT_Control turns on the tip, which is shown only when the game count is even.
        int n = (SingletonNoMono<SystemCaller>.Instance.ADT_Control() & 0x1);
        if (n == 1 && SEHPlayerData.Instance.pGameTime % 2 == 0)
        {
            UIManager.Instance.ShowTip(null, null, NoticeType.ADT, "Tip");
        }
    }

    IEnumerator OfficialPanel()
    {
        // After 0.7 seconds, the official-account panel is shown only if bit 1 of
        // OfficialAccount_Control is set and WeChatGift is 0.
        yield return new WaitForSeconds(0.7f);
        int temp = SingletonNoMono<SystemCaller>.Instance.OfficialAccount_Control() & 0x2;
        if (temp == 0x2 && DataCenter.Instance.PlayerData.WeChatGift == 0)
        {
            XCOfficialPanel panel = UIManager.Instance.CreateAndGetUIPage<XCOfficialPanel>();
            if (panel != null)
            {
                panel.Show();
            }
        }
    }

    IEnumerator DelayedShowAddCoinEff()
    {
        // The first effect turns on after 2 seconds, and the second effect with the bonus text
        // follows 1.5 seconds later, 3.5 seconds in all.
        yield return new WaitForSeconds(2f);
        m_AddCoinEff1.SetActive(true);
        yield return new WaitForSeconds(1.5f);

        m_AddCoinEff2.SetActive(true);

        SEHStagePanel stagePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStagePanel>();
        m_iCoinAdd = stagePanel.Get_coinAdd(SEHPlayerData.Instance.pHighestScore);

        // Uses the same formula and the same minimum of 1 as OnShow, so the displayed bonus
        // matches the credited bonus.
        m_iCoinAddCount = (int)(SEHGameData.Instance.pCoin * m_iCoinAdd * 0.01f);
        if (m_iCoinAddCount == 0)
        {
            m_iCoinAddCount = 1;
        }
        textAddCoin.SetText(m_iCoinAddCount.ToString());

        
    }
   

    private void Update()
    {
        m_fTime += Time.deltaTime;
        if (m_fTime >= 1.2f)
        {
            // Target is (run coins + bonus) × multiplier, for example (150 + 30) × 2 = 360 after
            // doubling. Lerp with deltaTime × 5 covers about 8 percent of the remaining gap per
            // frame at 60 fps, so it approaches the target but never quite reaches it.
            float data = (SEHGameData.Instance.pCoin + m_iCoinAddCount) * m_iDoubleCoinValue;
            m_fCurScore = Mathf.Lerp(m_fCurScore, SEHGameData.Instance.pScore, Time.deltaTime * 5);
            m_fCurCoin = Mathf.Lerp(m_fCurCoin, data, Time.deltaTime * 5);
            textScore.SetText(((int)m_fCurScore).ToString());

            // Snaps the coin counter to the exact target once it is within one frame's step. The
            // score has no snap and relies on the int cast for its display.
            if (Mathf.Abs(m_fCurCoin - data) <= Time.deltaTime * 5)
            {
                m_fCurCoin = data;
            }
            textCoin.SetText(((int)m_fCurCoin).ToString());
           
        }
        // The score line image is turned off once its alpha tween component has disabled itself.
        if (imageScoreXiantiao.gameObject.activeSelf && !imageScoreXiantiao.GetComponent<UGUI.UITweenAlpha>().enabled) 
        {
            imageScoreXiantiao.gameObject.SetActive(false);
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        SEHPlayerData.Instance.isVictory_flag = false;
        PurchaseManager.Instance.UnRegisterNotify(this);
    }

    private void CloseShowGift(bool isbool)
    {
        // When DropB_Function returns 1 and at least three games have been played, gift 6 is shown
        // first and closing happens in its callback; otherwise the panel closes directly.
        if (SingletonNoMono<SystemCaller>.Instance.DropB_Function() == 1 && SEHPlayerData.Instance.pGameTime >= 3)
        {
            UIManager.Instance.GiftClick(6, CloseShowGiftCallBack, 0);
        }
        else
        {
            CloseShowGiftCallBack(true);
        }
    }

    /// <summary>
    /// The callbacks ignore their bool argument. Each hides the panel and then changes game state.
    /// </summary>
    private void CloseShowGiftCallBack(bool isbool)
    {
        Hide();
        GameStateManager.Instance.ChangeGS<GSMain>();
    }

    private void BeginShowGiftCallBack(bool isbool)
    {
        Hide();
        GameStateManager.Instance.ChangeGS<GSGame>();
    }

    private void ButtonClick(GameObject _obj)
    {
        if (_obj == btnClose.gameObject)
        {
            List<int> typeList = new List<int>();
            // Players with fewer than three games get gift list 9, and later players get list 13.
            // Both lists return to the main state through the callback.
            if (SEHPlayerData.Instance.pGameTime < 3)
            {
                typeList.Add(9);
                UIManager.Instance.GiftClickList(typeList, CloseShowGiftCallBack, 0, true);
            }
            else 
            {
                typeList.Add(13);
                UIManager.Instance.GiftClickList(typeList, CloseShowGiftCallBack, 0, true); 
            }          
        }
        else if (_obj == btnMineral.gameObject)
        {
            Hide();
            GameStateManager.Instance.ChangeGS<GSExcavateMine>();
        }
        else if (_obj == btnBegin.gameObject)
        {
            // Starts the next game behind gift 9, using the same DropB_Function and game-count
            // condition as CloseShowGift.
            if (SingletonNoMono<SystemCaller>.Instance.DropB_Function() == 1 && SEHPlayerData.Instance.pGameTime >= 3)
            {                
                UIManager.Instance.GiftClick(9, BeginShowGiftCallBack, 0); 
            }
            else 
            {
                Hide();
                GameStateManager.Instance.ChangeGS<GSGame>();
            }
        }
        else if (_obj == btnDoubleCoin.gameObject)
        {
            // The order result arrives asynchronously through onPurchaseSuccessed or
            // onPurchaseFailed.
            PurchaseManager.Instance.OrderItem(3);
        }
    }


    /// <summary>
    /// Moves the close button under the guide's parent, adds the guide's click delegate, hides the
    /// other three buttons and places the close button at (284, 284). The saved parent and position
    /// let ResetGuideUseObject undo all of this, and it must be passed the same delegate.
    /// </summary>
    public void SetGuideUseObject(Transform _parent, UIButton.VoidDelegate _vd = null)
    {
        RectTransform rt = btnClose.GetComponent<RectTransform>();
        btnClosePos = rt.localPosition;
        m_lstSaveParent.Add( btnClose.transform.parent);
        btnClose.transform.parent = _parent;
        btnClose.onClick += _vd;

        btnBegin.gameObject.SetActive(false);
        btnMineral.gameObject.SetActive(false);
        btnDoubleCoin.gameObject.SetActive(false);

        rt.localScale = Vector3.one;
        rt.localPosition = new Vector3(284, 284, 0);
    }

    public void ResetGuideUseObject(UIButton.VoidDelegate _vd = null)
    {
        // Does nothing if SetGuideUseObject has not run since the last reset.
        if (m_lstSaveParent.Count == 0)
            return;

        btnClose.GetComponent<RectTransform>().localPosition = btnClosePos;
        btnClose.transform.parent = m_lstSaveParent[0];
        btnClose.onClick -= _vd;
        m_lstSaveParent.Clear();

        btnBegin.gameObject.SetActive(true);
        btnMineral.gameObject.SetActive(true);
        btnDoubleCoin.gameObject.SetActive(true);
    }

    #region IPurchase继承

    public void onPurchaseSuccessed(int type)
    {
        // The button-active check and the hiding of the button below mean repeated type-3
        // notifications grant the coins only once.
        if (type == 3 && btnDoubleCoin.gameObject.activeSelf)
        {
            Debug.LogError("______礼包下发道具___________");

            // Credits m_iCoinData a second time, so 180 coins become 360 in total. The multiplier
            // of 2 then doubles the animated coin target to match.
            SEHPlayerData.Instance.pCoin += m_iCoinData;
            
            SEHPlayerData.Instance.Save();
            m_iDoubleCoinValue = 2;
            btnDoubleCoin.gameObject.SetActive(false);
            doubleDoneObj.gameObject.SetActive(true);
        }
    }

    public void onPurchaseFailed()
    {
        Debug.LogError("______购买失败___________");
    }
    #endregion
}

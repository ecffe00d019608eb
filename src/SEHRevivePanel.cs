/*
 * Offers a revive after the player dies. When pills remain, a pill button is shown; otherwise a
 * paid button spends 20 diamonds in the English build, or places an order through PurchaseManager
 * in other builds. OnShow chooses the button and registers the panel for purchase callbacks, and
 * OnHide unregisters it. Every successful path ends in onRevive. Closing plays the Out animation
 * and sets a flag, which makes ButtonClick ignore further clicks and lets Update open the
 * settlement panel 0.6 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class SEHRevivePanel : UIBoxBase , IPurchase
{
    /// <summary>
    /// This value is passed to OrderItem and checked in onPurchaseSuccessed. It is only ever 1 in
    /// the code shown, so the success check compares 1 with 1.
    /// </summary>
    int m_PayCount = 1;//购买计数

    Animator mAnimator;
    UIButton btnClose;
    UIButton btnRevive;
    UIButton btnRevive2;
    private Text textRevivePillCount;

    private UIImage imageReviveText;
    private UIImage imageReviveText2;
    private UIImage imageRevive2Text;
    private UIImage imageTitle;

    /// <summary>
    /// Set by the close button and cleared by OnShow. While it is set, clicks are ignored and
    /// Update counts down to the settlement switch.
    /// </summary>
    bool m_bIsChangeSettlement;
    float m_fTime;


    /// <summary>
    /// Holds btnRevive2's original parent while the guide borrows the button. ResetGuideUseObject
    /// restores only the first entry.
    /// </summary>
    List<Transform> m_lstSaveParent = new List<Transform>();

    private UIImage imageCase;
    private UIText textNumber;
    private UIImage imageDia;
    protected override void OnCreate()
    {
        base.OnCreate();
        mAnimator = GetComponent<Animator>();
        btnClose = GetElement<UIButton>("mianban/BtnClose");
        btnClose.pDefaultAudio=EAudio_UIBtn.Button2;
        btnClose.OnBindEventClick(ButtonClick);
        btnRevive = GetElement<UIButton>("mianban/BtnRevive");
        btnRevive.OnBindEventClick(ButtonClick);
        btnRevive2 = GetElement<UIButton>("mianban/BtnRevive2");
        btnRevive2.OnBindEventClick(ButtonClick);
        imageReviveText = GetElement<UIImage>("mianban/BtnRevive/Text");
        imageReviveText2 = GetElement<UIImage>("mianban/BtnRevive/Text2");
        imageRevive2Text = GetElement<UIImage>("mianban/BtnRevive2/GameObject");
        imageTitle = GetElement<UIImage>("mianban/Title");
        textRevivePillCount = btnRevive2.transform.Find("Text").GetComponent<Text>();
        imageCase = GetElement<UIImage>("mianban/Case");
        textNumber = GetElement<UIText>("mianban/Case/Number");
        imageDia = GetElement<UIImage>("mianban/BtnRevive/Dia");
        // The case image is hidden by default. VersionChange shows it again in the English build,
        // where OnShow fills its number with reviveTime.
        imageCase.gameObject.SetActive(false);

        VersionChange();
    }

    /// <summary>
    /// 英文版修改
    /// </summary>
    private void VersionChange()
    {
        string tStrPath = "Image/SEHRevivePanel/";
        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect()==1)
        {
            imageReviveText.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(tStrPath + "fhjm_1_us"));
            imageReviveText.image.SetNativeSize ();
            imageReviveText2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHSettlementPanel/jieshuan_3_us"));
            imageRevive2Text.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(tStrPath + "fhjm_3_us"));
            imageTitle.SetSprit (ObjectLoader.GetSpriteBySpriteHolder(tStrPath + "fhjm_2_us"));
            imageReviveText2.gameObject.SetActive(false);
            imageDia.gameObject.SetActive(true);
            imageCase.gameObject.SetActive(true);
            // In the English build the pill count text is turned off, and the Case number is shown
            // instead.
            textRevivePillCount.enabled = false;
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Pills take priority. With at least one pill, only the pill button shows; with zero, the
        // paid button shows and a shop event is reported.
        if (SEHPlayerData.Instance.pRevivePillCount > 0)
        {
            btnRevive.gameObject.SetActive(false);
            btnRevive2.gameObject.SetActive(true);
        }
        else
        {
            SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop", "ReBorn", "1");
            btnRevive.gameObject.SetActive(true);
            btnRevive2.gameObject.SetActive(false);
        }
        Debug.Log(SEHPlayerData.Instance.pRevivePillCount);

        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
        {
            textRevivePillCount.text = "You have: " + SEHPlayerData.Instance.pRevivePillCount;
            textNumber.SetText(SEHPlayerData.Instance.reviveTime.ToString());
        }
        else
        {
            textRevivePillCount.text = "你拥有：" + SEHPlayerData.Instance.pRevivePillCount;
        }

        // Clears the close state so that a panel shown again does not jump straight to settlement.
        m_bIsChangeSettlement = false;
        m_fTime = 0f;
        SEHGuideManage.Instance.OpenGuideRevive();

        // Paired with UnRegisterNotify in OnHide, so purchase results only reach this panel while
        // it is shown.
        PurchaseManager.Instance.RegisterNotify(this);
    }

    void Update()
    {
        if (m_bIsChangeSettlement)
        {
            m_fTime += Time.deltaTime;
            // 0.6 seconds is the delay between the Out trigger and the switch to settlement. The
            // flag is not cleared here; only OnShow resets it.
            if (m_fTime >= 0.6f)
            {
                Hide();
                SEHSettlementPanel tPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHSettlementPanel>();
                if (null != tPanel)
                {
                    tPanel.Show();
                }
            }
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        PurchaseManager.Instance.UnRegisterNotify(this);
    }

    private void ButtonClick(GameObject _obj)
    {
        // Once closing has started, every button is ignored, so no revive can begin during the
        // exit animation.
        if (m_bIsChangeSettlement)
        {
            return;
        }
        if (_obj == btnClose.gameObject)
        {
            mAnimator.SetTrigger("Out");
            m_bIsChangeSettlement = true;
        }
        else if (_obj == btnRevive.gameObject)
        {
            if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
            {
                // The English build charges diamonds directly. For example, 35 diamonds become 15,
                // the revive runs and reviveTime drops by one. With 19 or fewer, a NotEnough
                // notice for diamonds appears instead.
                if (SEHPlayerData.Instance.pDiamond >= 20)
                {
                    SEHPlayerData.Instance.pDiamond -= 20;
                    onRevive();
                    SEHPlayerData.Instance.reviveTime--;
                }
                else
                {
                    ShowNoticePanel tNoticePanel = new ShowNoticePanel();
                    tNoticePanel.Init(NoticeType.NotEnough, null, null, GoodType.Diamond);
                }
            }
            else
            {
                // Other builds go through the store. The revive happens later, in
                // onPurchaseSuccessed, not here.
                PurchaseManager.Instance.OrderItem(m_PayCount);
            }
        }
        else if (_obj == btnRevive2.gameObject)
        {
            if (SEHPlayerData.Instance.pRevivePillCount > 0)
            {
                // 加入广告判断
                int _adtFlag = SingletonNoMono<SystemCaller>.Instance.ADT_Control() & 2;
                if (_adtFlag == 2 && SEHPlayerData.Instance.pGameTime == 1)
                {
                    // The pill is not spent here; ADTOnRevive spends it when the notice invokes
                    // it.
                    UIManager.Instance.ShowTip(ADTOnRevive, ADTOnRevive, NoticeType.ADT, "Tip");
                }
                else
                {
                    SEHPlayerData.Instance.pRevivePillCount--;
                    onRevive();
                }

            }
        }
    }

    private void ADTOnRevive(GameObject go)
    {
        SEHPlayerData.Instance.pRevivePillCount--;
        onRevive();
    }

    /// <summary>
    /// This is the shared end of every revive path. The panel hides, the character revives, and
    /// items near the player are cleared. If a death road piece was recorded, the road is
    /// reassigned at that piece's position, the piece is parked at z = -10000, and the record is
    /// reset. Finally the running panel starts its revive slow motion and shows.
    /// </summary>
    public void onRevive()
    {
        SingletonNoMono<SystemCaller>.Instance.PackageBuy_Click();

        Hide();
        SEHCharacterManager.Instance.pPlayer.pCharacterLogic.Revive();

        SEHSceneManager.Instance.pItemManage.RemoveNearbyPlayerItem();

        SEHRoadBase tBase = SEHCharacterManager.Instance.pPlayer.pCharacterLogic.GetDieRoadBase();
        if (tBase != null)
        {
            SEHSceneManager.Instance.ChangeAssignRoad(tBase.transform.position);
            tBase.transform.position = new Vector3(0, 0, -10000);
            SEHCharacterManager.Instance.pPlayer.pCharacterLogic.ResetDieRoadBase();
        }

        SEHRunningPanel tPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHRunningPanel>();
        if (null != tPanel)
        {
            tPanel.StarReviveSlowMotion();
            tPanel.Show();
        }
        SEHAudioManager.Instance.StopBackground();
    }

    // 回调成功下发道具
    public void onPurchaseSuccessed(int type)
    {
        // Only purchase type 1 with a one-unit order triggers a revive; any other type is ignored.
        if (type == 1&&m_PayCount==1)
        {
            Debug.LogError("______礼包下发道具___________");
            onRevive();
        }
    }
    // 回调失败什么都不做
    public void onPurchaseFailed()
    {

        Debug.LogError("______购买失败___________");
    }

    /// <summary>
    /// 设置按钮给引导使用
    /// </summary>
    public void SetGuideUseObject(Transform _parent, UIButton.VoidDelegate _vd)
    {
        m_lstSaveParent.Add(btnRevive2.transform.parent);
        btnRevive2.transform.parent = _parent;
        btnRevive2.onClick += _vd;
        btnClose.gameObject.SetActive(false);
        textRevivePillCount.gameObject.SetActive(false);
    }

    /// <summary>
    /// 重置引导按钮
    /// </summary>
    public void ResetGuideUseObject(UIButton.VoidDelegate _vd)
    {
        // An empty list means the button was never borrowed, so a reset without a prior
        // SetGuideUseObject, or a second reset, does nothing.
        if (m_lstSaveParent.Count == 0)
        {
            return;
        }
        btnRevive2.transform.parent = m_lstSaveParent[0];
        btnRevive2.onClick -= _vd;
        m_lstSaveParent.Clear();
        btnClose.gameObject.SetActive(true);
        textRevivePillCount.gameObject.SetActive(true);
    }
}

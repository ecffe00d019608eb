/*
 * Offers one shop gift at a time and works through a queue of gift ids, placing paid orders
 * through PurchaseManager and handing out free gifts directly. Setdata takes the next id, and
 * SetGiftUI draws it from SEHGiftData (keyed by 200 + id) and stores it in shopGift, which the
 * button and purchase handlers then act on. A successful purchase or free claim marks the gift
 * unlocked, shows what was gained through ShowSEHGetPanel and moves on to the next queued id. When
 * the queue runs out, the panel hides and reports through the stored callback, true after a
 * delivery or false after a close. While shown, it keeps the game paused and receives purchase
 * notifications.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class SEHGiftPanel : UIBoxBase, IPurchase
{
    UIImage nameImage;
    UIImage itemImage;
    UIImage payImage;
    Transform m_Gift;
    UIButton buyButton1;
    UIButton buyButton2;
    UIButton getButton;
    UIButton closeButton;
    UIButton halfButton;
    UIButton allButton;
    /// <summary>
    /// Gift ids still waiting to be shown; the id on screen has already been removed from this
    /// list.
    /// </summary>
    private List<int> m_ListGift;
    /// <summary>
    /// Completion callback, called with true after the last delivery or with false when the last
    /// gift is closed.
    /// </summary>
    private Action<bool> SAction;

    /// <summary>
    /// Gift currently on screen. Every order, analytics event and delivery reads it, so SetGiftUI
    /// must set it before any button does anything.
    /// </summary>
    private ShopGift shopGift;
    protected override void OnCreate()
    {
        base.OnCreate();
        string path = "Panel/Gifts/";
        m_Gift = transform.FindChild("Panel/Gifts");
        nameImage = GetElement<UIImage>(path + "Case/NameImage");
        itemImage = GetElement<UIImage>(path + "Case/ItemImage");
        payImage = GetElement<UIImage>(path + "Case/PayImage");
        buyButton1 = GetElement<UIButton>(path + "Case/Button/BuyButton1");
        buyButton1.OnBindEventClick(ButtonClick);
        buyButton2 = GetElement<UIButton>(path + "Case/Button/BuyButton2");
        buyButton2.OnBindEventClick(ButtonClick);
        getButton = GetElement<UIButton>(path + "Case/Button/GetButton");
        getButton.OnBindEventClick(ButtonClick);
        closeButton = GetElement<UIButton>(path + "Case/CloseButton");
        closeButton.OnBindEventClick(ButtonClick);
        halfButton = GetElement<UIButton>(path + "Case/Button/HalfButton");
        halfButton.OnBindEventClick(ButtonClick);
        allButton = GetElement<UIButton>(path + "Case/Button/AllButton");
        allButton.OnBindEventClick(ButtonClick);
        // This is only the initial state; SetGiftUI re-applies the button and screen-control
        // visibility for each gift.
        if (SingletonNoMono<SystemCaller>.Instance.ShowTipHD_Function() == 1)
        {
            payImage.SetColor(new Color(1f, 1f, 1f, 0.5f));
            closeButton.SetColor(new Color(1f, 1f, 1f, 0.5f));
        }
        switch (SingletonNoMono<SystemCaller>.Instance.Buy_Function())
        {
            case 0:
                buyButton1.gameObject.SetActive(false);
                buyButton2.gameObject.SetActive(false);
                getButton.gameObject.SetActive(true);
                break;
            case 1:
                buyButton1.gameObject.SetActive(true);
                buyButton2.gameObject.SetActive(false);
                getButton.gameObject.SetActive(false);
                break;
            case 2:
                buyButton1.gameObject.SetActive(false);
                buyButton2.gameObject.SetActive(true);
                getButton.gameObject.SetActive(false);
                break;
            default:
                break;

        }
        switch (SingletonNoMono<SystemCaller>.Instance.ScreenControl())
        {
            case 0:
                halfButton.gameObject.SetActive(false);
                allButton.gameObject.SetActive(false);
                break;
            case 1:
                halfButton.gameObject.SetActive(true);
                allButton.gameObject.SetActive(false);
                break;
            case 2:
                halfButton.gameObject.SetActive(false);
                allButton.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }
    protected override void OnShow()
    {
        base.OnShow();
        // Registering on show and unregistering on hide means purchase callbacks reach this panel
        // only while it is visible.
        PurchaseManager.Instance.RegisterNotify(this);
        if (GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSGame)
        {
            TimeManager.Instance.GamePause();
        }
    }
    protected override void OnHide()
    {
        base.OnHide();
        PurchaseManager.Instance.UnRegisterNotify(this);
        if (GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSGame)
        {
            // A shown stop, settlement or get panel keeps the pause, so the game resumes only when
            // none of them is visible.
            if (GameStateManager.Instance.pCurrentGS.GetUIPage<SEHStopPanel>() && GameStateManager.Instance.pCurrentGS.GetUIPage<SEHStopPanel>().pIsShow)
            {
                return;
            }
            if (GameStateManager.Instance.pCurrentGS.GetUIPage<SEHSettlementPanel>() && GameStateManager.Instance.pCurrentGS.GetUIPage<SEHSettlementPanel>().pIsShow)
            {
                return;
            }
            if (GameStateManager.Instance.pCurrentGS.GetUIPage<SEHGetPanel>() && GameStateManager.Instance.pCurrentGS.GetUIPage<SEHGetPanel>().pIsShow)
            {
                return;
            }

            TimeManager.Instance.GameResume();
        }
    }

    void ButtonClick(GameObject _obj)
    {
        if (_obj == closeButton.gameObject)
        {
            if (SingletonNoMono<SystemCaller>.Instance.PaymentCancel_Function() == 1)
            {
                // When PaymentCancel_Function returns 1, the order id is the gift id plus 100; for
                // example, gift 3 orders 103.
                PurchaseManager.Instance.OrderItem((int)shopGift + 100);
            }
            SingletonNoMono<SystemCaller>.Instance.OnEvent("3", ConfigDataT<PaymentData>.dataMap[(int)shopGift].GiftName, "2");

            // Closing moves to the next queued gift with the same callback. Only closing the last
            // one hides the panel and reports false, and clearing SAction keeps it from firing
            // twice.
            if (m_ListGift != null && m_ListGift.Count > 0)
            {
                Setdata(m_ListGift, SAction);
            }
            else
            {
                Hide();
                if (m_ListGift == null || m_ListGift.Count <= 0)
                {
                    if (SAction != null)
                    {
                        SAction(false);
                        SAction = null;
                    }
                }
            }

        }
        else if (_obj == buyButton1.gameObject || _obj == buyButton2.gameObject || _obj == getButton.gameObject || _obj == halfButton.gameObject || _obj == allButton.gameObject)
        {
            // Type 4 gifts are delivered at once with no order. Other types are ordered here and
            // delivered later in onPurchaseSuccessed.
            if (ConfigDataT<SEHGiftData>.dataMap[200 + (int)shopGift].type != 4)
            {
                PurchaseManager.Instance.OrderItem((int)shopGift);
                SingletonNoMono<SystemCaller>.Instance.OnEvent("3", ConfigDataT<SEHGiftData>.dataMap[200 + (int)shopGift].name, "1");
            }
            else
            {
                if (m_ListGift != null && m_ListGift.Count > 0)
                {
                    // DeliverGood must run before Setdata, because Setdata overwrites shopGift
                    // with the next gift.
                    DeliverGood();
                    Setdata(m_ListGift, SAction);
                    Debug.LogError("______下发免费礼包道具_______");
                }
                else
                {
                    Hide();
                }
            }
        }
    }

    private void SetGiftUI(int _giftId)
    {
        SystemCaller instanceCaller = SingletonNoMono<SystemCaller>.Instance;
        shopGift = (ShopGift)_giftId;
        // Gift ids map to SEHGiftData entries 200 higher; for example, gift 5 reads entry 205.
        int index = 200 + _giftId;
        string path = "Image/SEHGiftPanel/";
        nameImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + ConfigDataT<SEHGiftData>.dataMap[index].giftTitleId));
        itemImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + ConfigDataT<SEHGiftData>.dataMap[index].propId));
        SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop", "Gift", ConfigDataT<SEHGiftData>.dataMap[index].name);
        if (instanceCaller.ShowTip_Function() == 0)
        {
            payImage.gameObject.SetActive(false);
        }
        else
        {
            payImage.gameObject.SetActive(true);
            if (instanceCaller.ShowTipHD_Function() == 1)
            {
                Color color = new Color(1f, 1f, 1f, 0.5f);
                payImage.image.color = color;
            }
        }
        // A costHintId of "0" hides the price image whatever ShowTip_Function returned. Otherwise,
        // PublishMentGame chooses between the declare and formal sprite folders.
        if (ConfigDataT<SEHGiftData>.dataMap[index].costHintId != "0")
        {
            if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1)
            {
                payImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/SEHShopPanel/declare/xxf_{0}", ConfigDataT<SEHGiftData>.dataMap[index].costHintId)));
            }
            else
            {
                payImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/SEHShopPanel/formal/{0}", ConfigDataT<SEHGiftData>.dataMap[index].costHintId)));
            }
        }
        else
        {
            payImage.gameObject.SetActive(false);
        }
        // Unlike OnCreate, here Buy_Function 1 and any other non-zero value both show buyButton2.
        if (ConfigDataT<SEHGiftData>.dataMap[index].type != 4) //控制购买按钮显示
        {
            if (instanceCaller.Buy_Function() == 0)
            {
                buyButton1.gameObject.SetActive(false);
                buyButton2.gameObject.SetActive(false);
                getButton.gameObject.SetActive(true);
                closeButton.gameObject.SetActive(true);
            }
            else if (instanceCaller.Buy_Function() == 1)
            {
                buyButton1.gameObject.SetActive(false);
                buyButton2.gameObject.SetActive(true);
                getButton.gameObject.SetActive(false);
                closeButton.gameObject.SetActive(true);
            }
            else
            {
                buyButton1.gameObject.SetActive(false);
                buyButton2.gameObject.SetActive(true);
                getButton.gameObject.SetActive(false);
                closeButton.gameObject.SetActive(true);
            }
            SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop", "Gift", ConfigDataT<SEHGiftData>.dataMap[index].name);
        }
        else
        {
            // Type 4 gifts show only getButton and hide closeButton, so they can only be claimed,
            // not dismissed.
            buyButton1.gameObject.SetActive(false);
            buyButton2.gameObject.SetActive(false);
            getButton.gameObject.SetActive(true);
            closeButton.gameObject.SetActive(false);
        }
        if (instanceCaller.PackageType() == 1)
        {
            m_Gift.localPosition = new Vector3(0, 20, 0);
        }
        else
        {
            m_Gift.localPosition = Vector3.zero;
        }
        // Here, any ScreenControl value other than 0 or 1 shows allButton, whereas OnCreate leaves
        // both buttons hidden for such values.
        if (instanceCaller.ScreenControl() == 0)
        {
            halfButton.gameObject.SetActive(false);
            allButton.gameObject.SetActive(false);
        }
        else if (instanceCaller.ScreenControl() == 1)
        {
            halfButton.gameObject.SetActive(true);
            allButton.gameObject.SetActive(false);
        }
        else
        {
            halfButton.gameObject.SetActive(false);
            allButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Sets the callback and draws the gift without touching m_ListGift, so any queue left from
    /// before stays in place.
    /// </summary>
    public void Setdata(int index, Action<bool> _saction = null)
    {
        SAction = _saction;
        SetGiftUI(index);
    }
    public void Setdata(List<int> index, Action<bool> _saction = null)
    {
        // Keeps a reference to the caller's list and removes its first element, so the caller's
        // list shrinks too. An empty list changes nothing on screen.
        m_ListGift = index;
        if (m_ListGift.Count == 1 && m_ListGift.Count != 0)
        {
            Setdata(m_ListGift[0], _saction);
            m_ListGift.Remove(m_ListGift[0]);
        }
        else if (m_ListGift.Count >= 1)
        {
            Setdata(m_ListGift[0], _saction);
            m_ListGift.Remove(m_ListGift[0]);
        }
    }
    public void onPurchaseSuccessed(int type)
    {
        // PurchaseManager reports by type number, 4 through 16, each matched to one ShopGift. A
        // report for any gift other than the one on screen is ignored; for example, type 5 is
        // acted on only while CoinBigGift is shown.
        if (type == 4 && shopGift == ShopGift.CoinSmallGift ||
        type == 5 && shopGift == ShopGift.CoinBigGift ||
        type == 6 && shopGift == ShopGift.DiamondsSmallGift ||
        type == 7 && shopGift == ShopGift.DiamondsBigGift ||
        type == 8 && shopGift == ShopGift.LuxuryGift ||
        type == 9 && shopGift == ShopGift.HonorableGift ||
        type == 10 && shopGift == ShopGift.RothRoger ||
        type == 11 && shopGift == ShopGift.Edward ||
        (type == 12 && shopGift == ShopGift.FragmentGift) ||
        (type == 13 && shopGift == ShopGift.SEHWelfareGift) ||
        (type == 14 && shopGift == ShopGift.RunningGift) ||
        (type == 15 && shopGift == ShopGift.FirstRechargeGift) ||
        (type == 16 && shopGift == ShopGift.NoviceGift)
        )
        {

            SingletonNoMono<SystemCaller>.Instance.PackageBuy_Click();    //打点函数
            if (m_ListGift != null && m_ListGift.Count > 0)
            {
                DeliverGood();
                Setdata(m_ListGift, SAction);
                Debug.LogError("______礼包下发道具___________");
            }
            else
            {
                // For the last gift, the items are delivered and the panel hides; the callback
                // handed to ShowSEHGetPanel then reports true.
                DeliverGood();
                Hide();
            }
        }
    }
    public void onPurchaseFailed()
    {
        Debug.LogError("______购买失败___________");

    }

    private void DeliverGood()
    {

        ShowSEHGetPanel showGetPanel = new ShowSEHGetPanel();
        // Marks the gift unlocked with value 1 before its items are shown.
        SEHPlayerData.Instance.SetShopGiftUnLock(shopGift, 1);

        // Only the last gift's delivery passes a callback to ShowSEHGetPanel.Init, so
        // SAction(true) runs once for the whole queue. The lambda reads SAction when it runs, not
        // when it is created.
        if (m_ListGift == null || m_ListGift.Count <= 0)
        {

            showGetPanel.Init(ConfigDataT<SEHGiftData>.dataMap[200 + (int)shopGift].getItem, "Image/SEHBeCurrent/", () =>
            {
                if (SAction != null)
                {
                    SAction(true);
                }
                return;
            });
        }
        else
        {

            showGetPanel.Init(ConfigDataT<SEHGiftData>.dataMap[200 + (int)shopGift].getItem, "Image/SEHBeCurrent/", null);
        }
    }
}

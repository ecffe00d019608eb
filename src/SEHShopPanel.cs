/*
 * Builds a three-tab shop (Role, Gift, Gold) from the SEHShopItemData config and sends item
 * purchases through PurchaseManager. OnCreate caches the UI nodes and runs InitPanel once.
 * InitPanel creates one SEHShopItem per config entry, places it in the tab that matches its type
 * and widens that tab's scroll content. OnShow picks the starting tab, registers the panel for
 * purchase notifications and refreshes the items and balances; OnHide unregisters it. A purchase
 * starts in ItemBuyClick, which stores the caller's delegate and pay count, and
 * onPurchaseSuccessed invokes that delegate when the reported type matches the stored count.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Implements IPurchase, so PurchaseManager can call onPurchaseSuccessed and onPurchaseFailed while
/// the panel is registered, which is from OnShow until OnHide.
/// </summary>
public class SEHShopPanel : UIBoxBase,IPurchase
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    private UIButton btnClose;
    /// <summary>
    /// The three tab buttons share ButtonClick with the close button, and ButtonClick tells them
    /// apart by comparing the clicked GameObject.
    /// </summary>
    private UIButton btnRole;
    private UIButton btnGift;
    private UIButton btnGold;
    /// <summary>
    /// 按钮选择图片
    /// </summary>
    private UIImage RoleSelectImage;
    private UIImage GiftSelectImage;
    private UIImage GoldSelectImage;
    /// <summary>
    /// 钱币、钻石
    /// </summary>
    private UIText coinText,diamondText;

    /// <summary>
    /// These are the tab roots; ChangeItem hides all three and then shows the one for the chosen
    /// tab.
    /// </summary>
    private Transform Role,Gift,Gold;

    /// <summary>
    /// For each tab, InitPanel resizes the Viewport/Content rect and the sibling xxxContent rect
    /// together to the same size, and parents the items to the sibling rect.
    /// </summary>
    private RectTransform mRoleContent,mGiftContent,mGoldContent,mRoleContent2,mGiftContent2,mGoldContent2;

    /// <summary>
    /// 商品条目 
    /// </summary>
    private List<SEHShopItem> mLisRole = new List<SEHShopItem>();
    /// <summary>
    /// Each list is filled in config order by InitPanel, and UpdatePanel walks all three lists.
    /// </summary>
    private List<SEHShopItem> mLisGift = new List<SEHShopItem>();
    private List<SEHShopItem> mLisGold = new List<SEHShopItem>();

    /// <summary>
    /// 当前选择商品，背景框位置偏移参考
    /// </summary>
    private int mSelectnNumber;

    /// <summary>
    /// 当前选择商品
    /// </summary>
    private ShopItem mSelectItem;

    /// <summary>
    /// 角色、道具、金币 记录条目数目
    /// </summary>
    private int roleNumber,giftNumber,goldNumber;

    /// <summary>
    /// 购买物品ID
    /// </summary>
    private int m_GoodID;

    /// <summary>
    /// ItemBuyClick sets this delegate and onPurchaseSuccessed invokes it. Neither it nor
    /// m_PayCount is reset after a purchase, so both keep the last order's values until the next
    /// ItemBuyClick.
    /// </summary>
    private BuyDelegate buyDelegate;
    /// <summary>
    /// Holds the pay count of the last ordered item; onPurchaseSuccessed compares the reported type
    /// against it.
    /// </summary>
    int m_PayCount;

    public delegate void BuyDelegate();

    /// <summary>
    /// 界面显示层级
    /// </summary>
    private int mRoleTweenNum,mGiftTweenNum,mGoldTweenNum;
    /// <summary>
    /// Reads or writes the counter for the tab that mSelectItem names; any other value reads 0 and
    /// ignores writes.
    /// </summary>
    private int mSelectNum
    {
        get
        {
            switch (mSelectItem) 
            {
            case ShopItem.Role:
                return mRoleTweenNum;
            case ShopItem.Gift:
                return mGiftTweenNum;
            case ShopItem.Gold:
                return mGoldTweenNum;
            default:
                return 0;
            }
        }
        set
        {
            switch (mSelectItem) 
            {
            case ShopItem.Role:
                mRoleTweenNum = value;
                break;
            case ShopItem.Gift:
                mGiftTweenNum = value;
                break;
            case ShopItem.Gold:
                mGoldTweenNum = value;
                break;
            default:
                break;
            }
        }
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        // Each button is bound to the same ButtonClick handler, which picks the action by sender.
        btnClose = GetElement<UIButton>("Panel/CloBtn");
        btnClose.OnBindEventClick(ButtonClick);
        btnRole = GetElement<UIButton>("Panel/Top/RoleBtn");
        btnRole.OnBindEventClick(ButtonClick);
        btnGift = GetElement<UIButton>("Panel/Top/GiftBtn");
        btnGift.OnBindEventClick(ButtonClick);
        btnGold = GetElement<UIButton>("Panel/Top/GoldBtn");
        btnGold.OnBindEventClick(ButtonClick);
        RoleSelectImage = GetElement<UIImage>("Panel/Top/RoleBtn/Image");
        GiftSelectImage = GetElement<UIImage>("Panel/Top/GiftBtn/Image");
        GoldSelectImage = GetElement<UIImage>("Panel/Top/GoldBtn/Image");
        coinText = GetElement<UIText>("Panel/Money/Dou/Text");
        diamondText = GetElement<UIText>("Panel/Money/Dia/Text");
        mRoleContent = transform.Find("Panel/Mask/Role/Viewport/Content").GetComponent<RectTransform>();
        mGiftContent = transform.Find("Panel/Mask/Gift/Viewport/Content").GetComponent<RectTransform>();
        mGoldContent = transform.Find("Panel/Mask/Gold/Viewport/Content").GetComponent<RectTransform>();
        mRoleContent2 = transform.Find("Panel/Mask/Role/RoleContent").GetComponent<RectTransform>();
        mGiftContent2 = transform.Find("Panel/Mask/Gift/GiftContent").GetComponent<RectTransform>();
        mGoldContent2 = transform.Find("Panel/Mask/Gold/GoldContent").GetComponent<RectTransform>();
        Role = transform.Find("Panel/Mask/Role");
        Gift = transform.Find("Panel/Mask/Gift");
        Gold = transform.Find("Panel/Mask/Gold");
        // InitPanel appends to the lists and counters without resetting them, so it must run only
        // once, as it does here.
        mSelectItem = ShopItem.Role;
        InitPanel();
        mSelectnNumber = roleNumber;
    }

    protected override void OnShow()
    {
        base.OnShow();

        // Reports a shop-open event to SystemCaller with these three strings.
        SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop","Shop","1");

        // The panel opens on Role when unlock slot 3 or 4 holds "2", and otherwise on Gift. The
        // tab chosen on the previous visit is not kept between shows.
        if ( SEHPlayerData.Instance.pLstPlayerUnLock[3]=="2" || 
            SEHPlayerData.Instance.pLstPlayerUnLock[4]=="2")
        {
            //默认初始角色页面
            mSelectItem = ShopItem.Role;
        }
        else
        {
            //默认初始道具页面
            mSelectItem = ShopItem.Gift;
        }

        ChangeItem(mSelectItem);

        // This registration is paired with UnRegisterNotify in OnHide, so purchase callbacks
        // arrive only while the panel is shown.
        PurchaseManager.Instance.RegisterNotify(this);

        // Items and balances are refreshed on every show, so each opening reflects the current
        // player data.
        UpdatePanel();
        UpdateMoney();


    }

    protected override void OnHide()
    {
        base.OnHide();

        PurchaseManager.Instance.UnRegisterNotify(this);
    }

    public void UpdatePanel()
    {
        for (int i = 0; i < mLisRole.Count; i++) 
        {
            mLisRole[i].UpdateItem();
        }

        for (int i = 0; i < mLisGift.Count; i++) 
        {
            mLisGift[i].UpdateItem();
        }

        for (int i = 0; i < mLisGold.Count; i++) 
        {
            mLisGold[i].UpdateItem();
        }
    }

    /// <summary>
    /// Walks the config dictionary in its enumeration order, so that order fixes each item's slot
    /// within its tab.
    /// </summary>
    void InitPanel()
    {
        foreach (var item in ConfigDataT<SEHShopItemData>.dataMap)
        {
            //特殊处理：新手礼包

            if (ConfigDataT<SEHShopItemData>.dataMap[item.Key].payCount == 16
                && SingletonNoMono<SystemCaller>.Instance.NewHand_Function() == 0)
                continue;

            //特殊处理：限定礼包
            if (ConfigDataT<SEHShopItemData>.dataMap[item.Key].payCount == 15
                && SingletonNoMono<SystemCaller>.Instance.LimitGift_Function() == 0)
                continue;


            // The prefab is loaded once per entry and released right after cloning; only the clone
            // is kept.
            ResGameObject re = ObjectLoader.LoadGameObject("Prefabs/UI/SEH/SEHShopItem",false);
            if (re == null)
            {
                Debug.Log("InitShowPanel");
            }
            GameObject showGame = GameObject.Instantiate(re.pPrefab);
            re.Destroy();
            SEHShopItem shopItem = showGame.GetComponent<SEHShopItem>();
            shopItem.Create();
            shopItem.SetData(ConfigDataT<SEHShopItemData>.dataMap[item.Key].itemName, 
                          ConfigDataT<SEHShopItemData>.dataMap[item.Key].payCount,
                          (ShopItem)ConfigDataT<SEHShopItemData>.dataMap[item.Key].type,
                          ConfigDataT<SEHShopItemData>.dataMap[item.Key].itemNumber,
                          ConfigDataT<SEHShopItemData>.dataMap[item.Key].pItemPayType,
                          ConfigDataT<SEHShopItemData>.dataMap[item.Key].pItemPayCount);
            // Slot n (counting from 0) in a tab sits at x = -225 + n*225, and the tab's content
            // becomes 20 + count*227 wide and 693 tall. For example, the third Gift item goes to x
            // = 225 and widens both Gift rects to 20 + 3*227 = 701.
            switch ((ShopItem)ConfigDataT<SEHShopItemData>.dataMap[item.Key].type) 
            {
            case ShopItem.Role:
                showGame.transform.parent = mRoleContent2;
                showGame.transform.localPosition = new Vector3(-225+roleNumber*225, 0, 0);
                // Scale is set back to 1 because assigning transform.parent keeps the world scale.
                showGame.transform.localScale = new Vector3(1, 1, 1);
                mLisRole.Add(shopItem);
                roleNumber++;
                mRoleContent2.sizeDelta = new Vector2( 20+roleNumber*227,693);
                mRoleContent.sizeDelta = new Vector2(20+roleNumber*227,693);
                break;
            case ShopItem.Gift:
                showGame.transform.parent = mGiftContent2;
                showGame.transform.localPosition = new Vector3(-225+giftNumber*225, 0, 0);
                showGame.transform.localScale = new Vector3(1, 1, 1);
                mLisGift.Add(shopItem);
                giftNumber++;
                mGiftContent2.sizeDelta = new Vector2( 20+giftNumber*227,693);
                mGiftContent.sizeDelta = new Vector2(20+giftNumber*227,693);
                break;
            case ShopItem.Gold:
                showGame.transform.parent = mGoldContent2;
                showGame.transform.localPosition = new Vector3(-225+goldNumber*225, 0, 0);
                showGame.transform.localScale = new Vector3(1, 1, 1);
                mLisGold.Add(shopItem);
                goldNumber++;
                mGoldContent2.sizeDelta = new Vector2(20+goldNumber*227,693);
                mGoldContent.sizeDelta = new Vector2( 20+goldNumber*227,693);
                break;
            // An entry whose type is none of the three tabs is still instantiated, but it gets no
            // parent and joins no list.
            default:
                break;
            }
        }
    }

    void ButtonClick(GameObject _obj)
    {
        if (_obj == btnClose.gameObject)
        {
            Hide();
        }
        else if (_obj == btnRole.gameObject)
        {
            ChangeItem(ShopItem.Role);
        }
        else if (_obj == btnGift.gameObject)
        {
            ChangeItem(ShopItem.Gift);
        }
        else if (_obj == btnGold.gameObject)
        {
            ChangeItem(ShopItem.Gold);
        }
    }


    /// <summary>
    /// 备注：材料不足跳入页面
    /// </summary>
    public void ChangeGoldItem()
    {
        // Switches to the Gold tab by the same path the Gold button uses.
        ChangeItem(ShopItem.Gold);
    }

    /// <summary>
    /// All three highlights and roots are turned off first, then the pair for _item is turned on.
    /// An _item outside the three tabs leaves everything hidden, but mSelectItem still stores it.
    /// </summary>
    void ChangeItem(ShopItem _item)
    {
        RoleSelectImage.gameObject.SetActive(false);
        GiftSelectImage.gameObject.SetActive(false);
        GoldSelectImage.gameObject.SetActive(false);
        Role.gameObject.SetActive(false);
        Gift.gameObject.SetActive(false);
        Gold.gameObject.SetActive(false);
        mSelectItem = _item;
        switch (_item) 
        {
        case ShopItem.Role:
            RoleSelectImage.gameObject.SetActive(true);
            Role.gameObject.SetActive(true);
            // mSelectnNumber takes the item count that InitPanel built for the chosen tab.
            mSelectnNumber = roleNumber;
            break;
        case ShopItem.Gift:
            GiftSelectImage.gameObject.SetActive(true);
            Gift.gameObject.SetActive(true);
            mSelectnNumber = giftNumber;
            break;
        case ShopItem.Gold:
            GoldSelectImage.gameObject.SetActive(true);
            Gold.gameObject.SetActive(true);
            mSelectnNumber = goldNumber;
            break;
        }
    }

    #region 金钱操作

    /// <summary>
    /// 更新金钱
    /// </summary>
    public void UpdateMoney()
    {
        // Balances are read directly from SEHPlayerData, so this must be called again after coins
        // or diamonds change.
        coinText.SetText(SEHPlayerData.Instance.pCoin.ToString());
        diamondText.SetText(SEHPlayerData.Instance.pDiamond.ToString());

    }

    /// <summary>
    /// 购买成功回调
    /// </summary>
    public void onPurchaseSuccessed(int type) 
    {
        // When SEHMM_Function returns 1, ItemBuyClick orders 15 for pay count 16, so a reported 15
        // is mapped back to 16 here before the comparison.
        if (SingletonNoMono<SystemCaller>.Instance.SEHMM_Function() == 1 && type == 15) 
        {
            type = 16;
        }
        // The delegate fires only when type is between 4 and 16 and equals m_PayCount. For
        // example, with the flag at 1, buying pay count 16 orders 15; success then reports 15,
        // which becomes 16 and matches. A type below 4, or one that differs from the last order,
        // does nothing.
        if (type == 4 && m_PayCount == 4 || type == 5 && m_PayCount == 5 || type == 6 && m_PayCount == 6
            || type == 7 && m_PayCount == 7 || type == 8 && m_PayCount == 8 || type == 9 && m_PayCount == 9
            || type == 10 && m_PayCount == 10 || type == 11 && m_PayCount == 11 || type == 12 && m_PayCount == 12
            || type == 13 && m_PayCount == 13 || type == 14 && m_PayCount == 14 || type == 15 && m_PayCount == 15
            || type == 16 && m_PayCount == 16) 
        {
            Debug.LogError("______礼包下发道具___________");
            // buyDelegate stays null until the first ItemBuyClick.
            if (buyDelegate!=null) 
            {
                buyDelegate.Invoke();
            }
        }
    }

    public void onPurchaseFailed() 
    {
        // Only logs; buyDelegate and m_PayCount keep their values.
        Debug.LogError("______购买失败___________");
    }

    public void ItemBuyClick(BuyDelegate _bd,int payCount) 
    {
        // The delegate and count are stored before the order is placed, because the success
        // callback compares against them.
        buyDelegate = _bd;
        this.m_PayCount = payCount;
        if (SingletonNoMono<SystemCaller>.Instance.SEHMM_Function() == 1 && m_PayCount == 16) 
        {
            PurchaseManager.Instance.OrderItem(15);
        }
        else
        {
            PurchaseManager.Instance.OrderItem(m_PayCount);
        }
    }

    #endregion
}

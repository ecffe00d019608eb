/*
 * Single shop card. SetData loads its background, item and label sprites by name, positions the
 * item image by category, stores the pay index, and hides the card if that gift is already
 * unlocked. Pressing buy passes DeliverGood and the pay index to SEHShopPanel.ItemBuyClick.
 * DeliverGood records the unlock, shows the configured rewards through ShowSEHGetPanel and hides
 * the card.
 */
using UnityEngine;
using System.Collections.Generic;

public class SEHShopItem : UIElement {

    private const string bgImagePath = "Image/SEHShopPanel/{0}";
    private const string itemImagePath = "Image/SEHShopPanel/{0}";

    private const string declareImagePath = "Image/SEHShopPanel/declare/{0}";
    private const string formalImagePath = "Image/SEHShopPanel/formal/{0}";

    private UIButton buyBtn;
    private UIImage bgImage;
    private UIImage itemImage;
    private UIImage xxfImage;

    private int payCount;

    protected override void OnCreate()
    {
        base.OnCreate();
        buyBtn = GetElement<UIButton>("BuyBtn");
        buyBtn.OnBindEventClick(ButtonClick);
        bgImage = GetElement<UIImage>("BG");
        itemImage = GetElement<UIImage>("Item");
        xxfImage = GetElement<UIImage>("xxf");
        // When ShowTipHD_Function returns 1, the label image is drawn at half transparency.
        if (SingletonNoMono<SystemCaller>.Instance.ShowTipHD_Function() == 1)
            xxfImage.SetColor(new Color(1, 1, 1, 0.5f));
    }

    private void ButtonClick(GameObject _obj)
    {
        if (_obj == buyBtn.gameObject)
        {
            Debug.Log(payCount);
            SEHShopPanel shopPanel = GameStateManager.Instance.pCurrentGS.GetUIPage<SEHShopPanel>();
            // DeliverGood is handed over as a callback; whether and when it runs is decided by the
            // shop panel.
            shopPanel.ItemBuyClick(DeliverGood,payCount);
        }
    }

    // _itemName道具名
    // _payCount付费序号
    // _shopItem道具所属
    //_itemNumber道具序号 
    public void SetData(string _itemName, int _payCount,ShopItem _shopItem,int _itemNumber, int _xxfType ,float _xxf)
    {
        // Each sprite is replaced only when its load returns non-null, for example
        // "Image/SEHShopPanel/gift_2" for item "gift" and number 2. Otherwise the element keeps
        // its current sprite.
        if (ObjectLoader.GetSpriteBySpriteHolder(string.Format(bgImagePath, _itemName + "_1")) != null)
        {
            bgImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(bgImagePath, _itemName + "_1")));
        }
        if (ObjectLoader.GetSpriteBySpriteHolder(string.Format(itemImagePath, _itemName + "_" + _itemNumber)) != null)
        {
            itemImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(itemImagePath, _itemName + "_" + _itemNumber)));
        }
        if (ObjectLoader.GetSpriteBySpriteHolder(string.Format(declareImagePath, "xxf_" + _xxf.ToString())) != null)
        {
            xxfImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(declareImagePath, "xxf_" + _xxf.ToString())));
        }
        itemImage.image.SetNativeSize();
        // Role images sit higher, at y 57. Gift and Gold images sit at y -85, and any other
        // category keeps its current position.
        switch (_shopItem)
        {
            case ShopItem.Role:
                itemImage.transform.localPosition = new Vector3(0, 57, 0);
                break;
            case ShopItem.Gift:
                itemImage.transform.localPosition = new Vector3(0, -85, 0);
                break;
            case ShopItem.Gold:
                itemImage.transform.localPosition = new Vector3(0, -85, 0);
                break;
            default:
                break;
        }
        payCount = _payCount;
        //当解锁之后进行Hide()

        if (SEHPlayerData.Instance.pShopGiftUnLock[(ShopGift)payCount] != 0)
        {
            Hide();
        }
    }
    //刷新数据
    public void UpdateItem()
    {
        
        Dictionary<ShopGift,int> data = SEHPlayerData.Instance.pShopGiftUnLock;
        if (data.ContainsKey((ShopGift)payCount) && data[(ShopGift)payCount] == 1)
        {
            Hide();
        }
    }

    public void ShowGift()
    {
        List<int> typeList = new List<int>();
        // Opens gift list 8 with no callback; it is used as the follow-up after pay index 10 or
        // 11.
        typeList.Add(8);
        UIManager.Instance.GiftClickList(typeList, null, 0, true);
    }

    private void DeliverGood()
    {
        ShowSEHGetPanel getPanel = new ShowSEHGetPanel();

        // The unlock is recorded before the reward panel opens. Pay index 10 or 11 also passes
        // ShowGift to Init, and rewards are read from the config entry for payCount.
        SEHPlayerData.Instance.SetShopGiftUnLock((ShopGift)payCount, 1);
        //礼包回调
        if (payCount == 10 || payCount == 11)
        {
            getPanel.Init(ConfigDataT<SEHShopItemData>.dataMap[payCount].itemData, "Image/SEHBeCurrent/", ShowGift);
        }
        else
        {
            getPanel.Init(ConfigDataT<SEHShopItemData>.dataMap[payCount].itemData, "Image/SEHBeCurrent/", null);
        }

         
        // Hides the card once its unlock entry reads nonzero.
        if (SEHPlayerData.Instance.pShopGiftUnLock[(ShopGift)payCount] != 0)
        {
            Hide();
        }
    }
    
}

/*
 * Writes a save with a chosen coin count and shop purchase record, opens the shop or exchange
 * panel, and checks the listed items, the hidden one-off gifts, a purchase that stays unpaid until
 * it is billed, and coins exchanged for diamonds. MakePlayer has to run before StartToMainMenu so
 * the game starts from the edited save. Panel visibility is read through Shown. Outcomes are
 * checked both on Screen and in LoadSaved.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    const string Gift = "SEHShopPanel/Panel/Mask/Gift/GiftContent/";
    const string Kuang = "SEHExchangePanel/Panel/Case/kuang/";

    /// <summary>
    /// shopPay replaces the "16:0" entry of the saved purchase record, so "16:1" marks item 16 as
    /// bought; with the default argument the Replace changes nothing. Diamonds always start at 5,
    /// which the later sums build on.
    /// </summary>
    void MakePlayer(int coin, string shopPay = "16:0")
    {
        MakeSave(d =>
        {
            d.pIsGuide = false;
            d.pGuideID = 9;
            d.pCoin = coin;
            d.pDiamond = 5;
            d.pShopPay = d.pShopPay.Replace("16:0", shopPay);
        });
    }

    /// <summary>
    /// Returns false both when the path is missing under the UI root and when it or a parent is
    /// inactive, so a panel that was never created reads the same as a hidden one.
    /// </summary>
    static bool Shown(string path)
    {
        Transform t = UIManager.Instance.pRoot.transform.Find(path);
        return t != null && t.gameObject.activeInHierarchy;
    }

    [Fact]
    public void ShopListsEachTabFromTheTableAndHidesABoughtOneOffItem()
    {
        MakePlayer(1000, "16:1");
        StartToMainMenu();
        Do("click SEHMainPanel/BtnParent/Shop", "wait 1");
        // Screen is matched with its newlines and indentation, so these strings depend on each
        // node's exact depth in the dump.
        Assert.Contains("Dou\n          Text \"1000\"", Screen);
        Assert.Contains("Item [shop_role_2]\n              xxf [xxf_20]", Screen);

        Do("click SEHShopPanel/Panel/Top/GoldBtn");
        string gold = Screen;
        Assert.Contains("Item [shop_gold_5]\n              xxf [xxf_6]", gold);
        Assert.DoesNotContain("shop_gift_", gold);

        Do("click SEHShopPanel/Panel/Top/GiftBtn");
        string gift = Screen;
        Assert.Contains("Item [shop_gift_6]\n              xxf [xxf_6]", gift);
        Assert.DoesNotContain("shop_gift_8", gift);   // payCount 16, already bought
        Assert.DoesNotContain("shop_gift_7", gift);   // payCount 15: LimitGift_Function()==0
        // Splitting on the clone name gives one more piece than there are matches, so subtracting
        // 1 counts the gift items: five remain once gifts 7 and 8 are hidden.
        Assert.Equal(5, gift.Split("SEHShopItem(Clone)").Length - 1);

        Do("click SEHShopPanel/Panel/CloBtn", "wait 1");
        Assert.DoesNotContain("SEHShopPanel", Screen);
    }

    [Fact]
    public void BuyStaysUnpaidUntilBilledThenTheOneOffItemIsGoneAfterRestart()
    {
        MakePlayer(0);
        StartToMainMenu();
        Do("click SEHMainPanel/BtnParent/Shop", "click SEHShopPanel/Panel/Top/GiftBtn");
        // The item is picked by the sprite name of its Item image rather than by its position; if
        // nothing matches, item stays null and the Find call on it throws.
        Transform item = null, list = UIManager.Instance.pRoot.transform.Find(Gift);
        for (int i = 0; i < list.childCount; i++)
        {
            Transform t = list.GetChild(i);
            if (t.Find("Item").GetComponent<UnityEngine.UI.Image>().sprite.name == "shop_gift_8") item = t;   // payCount 16
        }
        UnityEngine.EventSystems.PointerInput.Click(item.Find("BuyBtn").gameObject);
        Do("wait 1");
        Assert.True(UICommunicator.instance.m_payIn);   // ordered, never answered here
        Assert.False(Shown("SEHGetPanel"));
        // Before billing, the record still holds 16:0 and diamonds are still 5, so placing the
        // order alone grants nothing.
        Assert.Contains("16:0", LoadSaved().pShopPay);
        Assert.Equal(5, LoadSaved().pDiamond);

        PurchaseManager.Instance.ProcessBill("SEH0015|1");   // only a test delivers; 16 is ordered as 15 (SEHMM_Function()==1)
        Assert.True(Shown("SEHGetPanel"));
        // Delivery adds 50 diamonds: 5 + 50 = 55, and the reward pop-up is now shown.
        Assert.Equal(55, LoadSaved().pDiamond);

        Restart();
        Do("wait 1", "click SEHAwaitPanel/Btn", "wait 2", "click SEHMainPanel/BtnParent/Shop", "click SEHShopPanel/Panel/Top/GiftBtn");
        Assert.Contains("shop_gift_6", Screen);
        Assert.DoesNotContain("shop_gift_8", Screen);
    }

    // 中文版没有打开兑换面板的入口（SEHMainPanel 只在 LanguageSelect()==1 时打开），这里按代码的方式打开
    void OpenExchange()
    {
        StartToMainMenu();
        GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHExchangePanel>().Show();
        Do("wait 0.1");
    }

    [Fact]
    public void ExchangeOfThreeDiamondsTakes300CoinsThroughTheRewardPopUp()
    {
        MakePlayer(1000);
        OpenExchange();
        // Two Add clicks bring the count to 3 diamonds, priced at 300 coins, which is 100 coins
        // per diamond.
        Do("click " + Kuang + "Add/Image", "click " + Kuang + "Add/Image");
        Assert.Contains("Text \"300\"", Screen);

        Do("click " + Kuang + "Button", "wait 0.1");
        Assert.Contains("1 [sebc_2]\n          GameObject \"3\"", Screen);
        Assert.Contains("Number \"8\"", Screen);
        // 1000 - 300 = 700 coins and 5 + 3 = 8 diamonds; the save already holds both values before
        // ButtonYes is clicked.
        Assert.Contains("Number \"700\"", Screen);
        Assert.Equal(700, LoadSaved().pCoin);
        Assert.Equal(8, LoadSaved().pDiamond);
        Do("click SEHGetPanel/Panel/ButtonYes");
        Assert.False(Shown("SEHGetPanel"));
    }

    [Fact]
    public void ExchangeShowsSorryTextsAtTheLimitAndWhenCoinsAreShort()
    {
        MakePlayer(299);
        OpenExchange();
        Do("type " + Kuang + "Number 97", "type " + Kuang + "Number abc", "click " + Kuang + "Add/Image");
        Assert.Contains("Text \"9800\"", Screen);   // abc ignored: 97 + 1
        Assert.False(Shown("SEHExchangePanel/Panel/SorryCase"));
        // A second Add from 98 shows the first sorry text, the limit message, and clicking the
        // inner Panel hides it again.
        Do("click " + Kuang + "Add/Image");
        Assert.True(Shown("SEHExchangePanel/Panel/SorryCase/Text"));
        Do("click SEHExchangePanel/Panel/Panel");
        Assert.False(Shown("SEHExchangePanel/Panel/SorryCase"));

        Do("type " + Kuang + "Number 3", "click " + Kuang + "Button");   // 299 is short of 300
        Assert.True(Shown("SEHExchangePanel/Panel/SorryCase/Text2"));
        Assert.False(Shown("SEHGetPanel"));
        // The refused exchange leaves the coins at 299.
        Assert.Equal(299, LoadSaved().pCoin);
    }

    [Fact]
    public void ExchangeKeepsATypedNumberWithinOneTo99()
    {
        MakePlayer(20000);
        OpenExchange();
        Do("type " + Kuang + "Number 150");
        // 150 is clamped to 99, priced at 9900 coins.
        Assert.Contains("Text \"9900\"", Screen);
        // A typed 0 is raised to 1, so the exchange costs 100: 20000 - 100 = 19900 coins and 5 + 1
        // = 6 diamonds.
        Do("type " + Kuang + "Number 0", "click " + Kuang + "Button", "wait 0.1");
        Assert.Equal(19900, LoadSaved().pCoin);
        Assert.Equal(6, LoadSaved().pDiamond);
    }
}

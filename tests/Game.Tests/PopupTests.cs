/*
 * Tests of the shared popups: notice callbacks, a gift list shown one offer at a time, and how
 * purchase bills reach an ordered gift. Bills enter through PurchaseManager.ProcessBill or
 * UICommunicator.OnBillResult as code|digit strings. UICommunicator.instance.m_payIn shows whether
 * an order is still pending.
 */
using System.Collections.Generic;
using Xunit;

public class PopupTests : GameTest
{
    const string GiftClose = "click SEHGiftPanel/Panel/Gifts/Case/CloseButton";

    [Fact]
    public void TooFewCoinsForAHoeOpensTheNoticeAndOkClosesIt()
    {
        // This save leaves 100 coins, too few for a hoe, and here a notice with OK appears;
        // closing it changes no coins.
        MakeSave(d => { d.pIsGuide = false; d.pHoeCount = 0; d.pCoin = 100; d.isExcavate = ExcavateType.NoExcavate; d.totalTime = 100000000; });
        StartToMainMenu();
        Do("click SEHMainPanel/BtnParent/Mineral", "wait 1", "click SEHExcavateMine/Bottom/BuyBtn", "wait 1");
        Assert.Contains("赛尔豆不足，请去商城购买", Screen);
        Assert.Contains("ButtonOK", Screen);

        Do("click SEHNoticePanel/ButtonOK", "wait 1");
        Assert.DoesNotContain("SEHNoticePanel", Screen);
        Assert.Equal(100, Player.pCoin);
    }

    [Fact]
    public void NoticeYesCallsConfirmAndNoCallsCancel()
    {
        StartToMainMenu();
        string called = "";
        // Each ShowTip gets its own pair of callbacks; Yes runs only the first and No only the
        // second, so the string ends as yesno.
        UIManager.Instance.ShowTip(o => called += "yes", o => called += "no", NoticeType.Out, "");
        Assert.Contains("是否退出？", Screen);
        Do("click SEHNoticePanel/ButtonYes");
        UIManager.Instance.ShowTip(o => called += "yes", o => called += "no", NoticeType.Out, "");
        Do("click SEHNoticePanel/ButtonNo");
        Assert.Equal("yesno", called);
        Assert.DoesNotContain("SEHNoticePanel", Screen);
    }

    [Fact]
    public void GiftListClosedOneByOneEndsWithFalse()
    {
        StartToMainMenu();
        Do(GiftClose);
        List<bool> results = new List<bool>();
        // Offers 5 and 7 show in turn. Closing the first shows the next without a callback;
        // closing the last calls back once with false and leaves no order pending.
        UIManager.Instance.GiftClickList(new List<int> { 5, 7 }, r => results.Add(r), 0, true);
        Assert.Contains("[lbmc_5]", Screen);
        Assert.Contains("BuyButton2", Screen);

        Do(GiftClose);
        Assert.Contains("[lbmc_7]", Screen);
        Assert.Empty(results);

        Do(GiftClose);
        Assert.DoesNotContain("SEHGiftPanel", Screen);
        Assert.Equal(new List<bool> { false }, results);
        Assert.False(UICommunicator.instance.m_payIn);
    }

    [Fact]
    public void PaidBillForTheOrderedGiftDeliversIt()
    {
        StartToMainMenu();
        // After ordering from the start-up gift, a paid bill for SEH0014 shows the reward panel,
        // gives 3000 coins and 30 double-coin, and closes the offer.
        Do("click SEHGiftPanel/Panel/Gifts/Case/Button/BuyButton2");
        PurchaseManager.Instance.ProcessBill("SEH0014|1");
        Assert.Contains("[sebc_1]", Screen);
        Assert.Equal(3000, Player.pCoin);
        Assert.Equal(30, LoadSaved().pDoubleCoin);
        Assert.False(Page<SEHGiftPanel>().pIsShow);
    }

    [Fact]
    public void BillsForUnknownOrUnorderedCodesDeliverNothing()
    {
        StartToMainMenu();
        Do("click SEHGiftPanel/Panel/Gifts/Case/Button/BuyButton2");
        // Bills for another known code and for an unknown code deliver nothing and leave the order
        // pending. A failed result for the ordered code clears it, after which even a paid SEH0014
        // bill gives nothing.
        PurchaseManager.Instance.ProcessBill("SEH0005|1");
        PurchaseManager.Instance.ProcessBill("NOPE|1");
        Assert.True(UICommunicator.instance.m_payIn);
        UICommunicator.instance.OnBillResult("SEH0014|0");
        Assert.False(UICommunicator.instance.m_payIn);
        PurchaseManager.Instance.ProcessBill("SEH0014|1");
        Assert.Equal(0, Player.pCoin);
        Assert.True(Page<SEHGiftPanel>().pIsShow);
        Assert.DoesNotContain("SEHGetPanel", Screen);
    }
}

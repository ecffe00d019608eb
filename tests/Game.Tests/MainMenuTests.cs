/*
 * Tests of the main menu: the role carousel with its locked and charging views, and charging a
 * role's unlock with coins or diamonds. They also cover gift and purchase offers when money runs
 * short, the rank pages and rank-up panel, and the buttons that open other pages. StartMenu writes
 * a save past the tutorial with 5000 coins and 100 diamonds, applies the test's edit, and waits on
 * the menu. Role unlock and charge state are kept as pipe-separated strings, which each test
 * checks in the reloaded save.
 */
using Xunit;

public class MainMenuTests : GameTest
{
    // 引导已结束的存档
    void StartMenu(System.Action<SEHPlayerData> edit)
    {
        MakeSave(d => { d.pIsGuide = false; d.pGuideID = 8; d.pCoin = 5000; d.pDiamond = 100; edit(d); });
        StartToMainMenu();
        Do("wait 1");
    }

    [Fact]
    public void CarouselSelectsUnlockedRoleAndShowsLockedViews()
    {
        // With 0|0|1|2|2 the first Right lands on an unlocked role, which is selected and saved as
        // 2101. The next shows the charge panel without changing the selection, and the third a
        // view with no Begin.
        StartMenu(d => d.pPlayerUnLock = "0|0|1|2|2");
        Do("click SEHMainPanel/Right", "wait 1");
        Assert.Equal("2101", LoadSaved().pPlayerModelName);
        Assert.Contains("Begin", Screen);

        Do("click SEHMainPanel/Right", "wait 1");
        Assert.Contains("PowerUnlockPanel", Screen);
        Assert.Contains("Role [jf_34]", Screen);
        Assert.Equal("2101", LoadSaved().pPlayerModelName);

        Do("click SEHMainPanel/Right", "wait 1");
        Assert.Contains("Image20", Screen);
        Assert.DoesNotContain("Begin", Screen);
    }

    [Fact]
    public void ChargeSpendsAndRaisesMultiplierThenUnlocks()
    {
        // Role 2101 starts at 95%. One coin charge costs 1000 (5000 to 4000), adds 1 to 3%, and
        // raises the score multiplier from 24 to 25.
        StartMenu(d => { d.pPlayerUnLockCharge = "2101:95|3101:0"; d.pMultiplyScore = 24; });
        Do("click SEHMainPanel/Right", "wait 1", "click SEHMainPanel/PowerUnlockPanel/CoinCharge", "wait 0.2");
        SEHPlayerData saved = LoadSaved();
        Assert.Equal(4000, saved.pCoin);
        Assert.InRange(saved.pDicPlayerUnLockCharge["2101"], 96, 98);   // 1~3%
        Assert.Equal(25, saved.pMultiplyScore);
        Assert.Contains("Text \"4000\"", Screen);

        // A diamond charge costs 30 (100 to 70) and takes the role to 100%. The unlock and
        // selection are saved only after that display, hence the 2 s wait.
        Do("click SEHMainPanel/PowerUnlockPanel/DiaCharge", "wait 0.2");
        Assert.Contains("Num \"100%\"", Screen);
        Do("wait 2");
        saved = LoadSaved();
        Assert.Equal(70, saved.pDiamond);
        Assert.Equal("0|0|1|2|2", saved.pPlayerUnLock);
        Assert.Equal("2101", saved.pPlayerModelName);
        Assert.Contains("Begin", Screen);
    }

    [Fact]
    public void NotEnoughCoinsOrDiamondsOpensGiftOffers()
    {
        // 500 coins and 10 diamonds are below both charge prices, so each button opens its own
        // gift, lbmc_5 for coins and lbmc_7 for diamonds, and nothing is spent or charged.
        StartMenu(d => { d.pCoin = 500; d.pDiamond = 10; });
        Do("click SEHMainPanel/Right", "wait 1", "click SEHMainPanel/PowerUnlockPanel/CoinCharge", "wait 1");
        Assert.Contains("NameImage [lbmc_5]", Screen);
        Do("click SEHGiftPanel/Panel/Gifts/Case/CloseButton", "wait 1",
           "click SEHMainPanel/PowerUnlockPanel/DiaCharge", "wait 1");
        Assert.Contains("NameImage [lbmc_7]", Screen);
        SEHPlayerData saved = LoadSaved();
        Assert.Equal(500, saved.pCoin);
        Assert.Equal(10, saved.pDiamond);
        Assert.Equal("2101:0|3101:0", saved.pPlayerUnLockCharge);
    }

    [Fact]
    public void RMBBuyOffersGiftOrPurchaseAndStaysLockedUnpaid()
    {
        // At a game count of 3, RMBBuy goes through a gift offer; ordering from it and closing
        // leaves the role locked, as no bill arrives.
        StartMenu(d => d.pGameTime = 3);
        Do("click SEHMainPanel/Left", "wait 1", "click SEHMainPanel/RMBBuy", "wait 1");
        Assert.Contains("NameImage [lbmc_11]", Screen);
        Do("click SEHGiftPanel/Panel/Gifts/Case/Button/BuyButton2", "wait 1",
           "click SEHGiftPanel/Panel/Gifts/Case/CloseButton", "wait 1");
        Assert.Equal("0|1|1|2|2", LoadSaved().pPlayerUnLock);
        Assert.Contains("RMBBuy", Screen);

        // 前两局：购买确认框
        Player.pGameTime = 1;
        Do("click SEHMainPanel/RMBBuy", "wait 1");
        Assert.Contains("确定购买？", Screen);
        Do("click SEHNoticePanel/ButtonYes", "wait 1");
        Assert.Equal("0|1|1|2|2", LoadSaved().pPlayerUnLock);
    }

    [Fact]
    public void RankViewShowsTierOfBestScoreAndSecondPage()
    {
        // A best of 50000, equal to the last recorded score, shows tier dwjm_3_4 with no rank-up;
        // Next opens the second page, and closing returns to the main panel.
        StartMenu(d => { d.pHighestScore = 50000; d.pLastScroe = 50000; });
        Do("click SEHMainPanel/BtnParent/Score", "wait 1");
        Assert.Contains("Stage2 [dwjm_3_4]", Screen);
        Assert.Contains("Text \"50000\"", Screen);
        Do("click SEHStagePanel/Next/Button", "wait 1");
        Assert.Contains("King [dwjm_19]", Screen);
        Do("click SEHStage2Panel/Panel", "wait 1", "click SEHStagePanel/Close", "wait 1");
        Assert.DoesNotContain("SEHStagePanel", Screen);
        Assert.True(Page<SEHMainPanel>().pIsShow);
    }

    [Theory]
    [InlineData(3000, 0, true)]
    [InlineData(3000, 2600, false)]
    public void RankUpRunsWhenBestScorePassedABandAndSaves(int best, int last, bool up)
    {
        // 3000 over a last score of 0 passes a band, so the rank-up shows and 3000 is saved as the
        // last; 3000 over 2600 does not, and 2600 stays. The panel is gone after 5 s either way.
        StartMenu(d => { d.pHighestScore = best; d.pLastScroe = last; });
        Assert.Equal(up, Screen.Contains("SEHStageUpPanel"));
        Assert.Equal(up ? best : last, LoadSaved().pLastScroe);
        Do("wait 5");
        Assert.DoesNotContain("SEHStageUpPanel", Screen);
    }

    [Fact]
    public void OtherButtonsOpenTheirPages()
    {
        StartMenu(d => { });
        // The multiplier help opens as a notice; Shop and the charge panel's AddCoinBtn both open
        // the shop, the latter showing GoldContent.
        Do("click SEHMainPanel/BtnParent/Score/MultiplyBtn", "wait 1");
        Assert.Contains("积分翻倍器说明", Screen);
        Do("click SEHNoticePanel/ButtonOK", "click SEHMainPanel/BtnParent/Shop", "wait 1");
        Assert.True(Page<SEHShopPanel>().pIsShow);
        Do("click SEHShopPanel/Panel/CloBtn", "click SEHMainPanel/Right", "wait 1",
           "click SEHMainPanel/PowerUnlockPanel/AddCoinBtn", "wait 1");
        Assert.True(Page<SEHShopPanel>().pIsShow);
        Assert.Contains("GoldContent", Screen);

        // 投诉/更多游戏/活动 only show when Android says so; shown here as it would
        foreach (string name in new[] { "Tousu", "MoreGame", "Activity" })
        {
            // The buttons are activated directly so the clicks reach them; MoreGame and Activity
            // are clicked without checks, then Tousu opens the complaint page, and its Close
            // returns to the main panel.
            UIManager.Instance.pRoot.transform.Find("SEHMainPanel/BtnParent/" + name).gameObject.SetActive(true);
        }
        Do("click SEHShopPanel/Panel/CloBtn", "click SEHMainPanel/Left", "wait 1",
           "click SEHMainPanel/BtnParent/MoreGame", "click SEHMainPanel/BtnParent/Activity",
           "click SEHMainPanel/BtnParent/Tousu", "wait 1");
        Assert.True(Page<SEHComplainPanel>().pIsShow);
        Do("click SEHComplainPanel/Panel/Close", "wait 1");
        Assert.False(Page<SEHComplainPanel>().pIsShow);
        Assert.True(Page<SEHMainPanel>().pIsShow);
    }
}

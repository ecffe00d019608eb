/*
 * Tests of the mine screen: buying a hoe, starting a dig, the menu countdown, collecting a
 * finished dig's chest, and the once-a-day free finish. OpenMine writes a save past the tutorial
 * with guide step 8 and game count 5. It applies the caller's edit last and opens the mine from
 * the main menu, where the mine's music line shows it is open. Results are checked in the printed
 * screen and in the save reloaded from disk.
 */
using System;
using Xunit;

public class ExcavateMineTests : GameTest
{
    void OpenMine(Action<SEHPlayerData> edit)
    {
        // edit runs after the defaults, so a test can override any of them.
        MakeSave(d => { d.pIsGuide = false; d.pGuideID = 8; d.pGameTime = 5; edit(d); });
        StartToMainMenu();
        Do("click SEHMainPanel/BtnParent/Mineral", "wait 1");
    }

    [Fact]
    public void BuyHoeTakes2000Coins()
    {
        OpenMine(d => { d.pCoin = 2500; d.pHoeCount = 0; });
        Assert.Contains("music: wakuangbeijing", Screen);
        // From 2500 coins a hoe costs 2000, leaving 500 shown and saved, and the Buy button gives
        // way to Start.
        Do("click SEHExcavateMine/Bottom/BuyBtn", "wait 1");
        Assert.Contains("StartBtn", Screen);
        Assert.Contains("Text \"500\"", Screen);
        Assert.Equal(1, LoadSaved().pHoeCount);
        Assert.Equal(500, LoadSaved().pCoin);
    }

    [Fact]
    public void BuyHoeWithoutCoinsOpensGiftOffer()
    {
        OpenMine(d => { d.pCoin = 100; d.pHoeCount = 0; });
        // At 100 coins the purchase is refused: a gift offer opens, and neither the hoe count nor
        // the coins change.
        Do("click SEHExcavateMine/Bottom/BuyBtn", "wait 1");
        Assert.True(Page<SEHGiftPanel>().pIsShow);
        Assert.Equal(0, LoadSaved().pHoeCount);
        Assert.Equal(100, LoadSaved().pCoin);
    }

    [Fact]
    public void StartSpendsHoeAndMenuShowsCountdown()
    {
        OpenMine(d => { d.pHoeCount = 1; });
        // Starting spends the hoe and records a 10800 s dig, which the mine shows as 03:00:00.
        Do("click SEHExcavateMine/Bottom/StartBtn", "wait 1");
        Assert.Contains("Text \"03:00:00\"", Screen);
        SEHPlayerData saved = LoadSaved();
        Assert.Equal(0, saved.pHoeCount);
        Assert.Equal(ExcavateType.Excavateing, saved.isExcavate);
        Assert.Equal(10800, saved.totalTime);

        // Closing brings back the menu music, and the menu's Mineral button shows a Time text
        // starting with 0, the running countdown.
        Do("click SEHExcavateMine/Guanbi", "wait 1");
        Assert.Contains("music: background", Screen);
        Assert.Contains("Mineral [-]\n        Time [-]\n          Text \"0", Screen);
    }

    [Fact]
    public void IdleMineKeepsItsImageWhileADigCyclesItsAnimations()
    {
        OpenMine(d => { d.pHoeCount = 1; });
        // Before a dig the NoExcavate image stays on screen; after Start, sampling once a second
        // for 20 s must catch more than one of front, middle and back.
        Do("wait 7");
        Assert.Contains("NoExcavate [-]", Screen);

        Do("click SEHExcavateMine/Bottom/StartBtn");
        var shown = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 20; i++)
        {
            Do("wait 1");
            string screen = Screen;
            foreach (string name in new[] { "front", "middle", "back" })
            {
                if (screen.Contains("    " + name + " [-]")) shown.Add(name);
            }
        }
        Assert.True(shown.Count > 1);
    }

    [Fact]
    public void FinishedDigChestAddsDiamondsAndFragments()
    {
        MakeSave(d =>
        {
            d.pIsGuide = false; d.pGuideID = 8;
            d.isExcavate = ExcavateType.Excavateing; d.totalTime = 10800;
            // A start 4 hours back is past the 10800 s length, so the dig is already over at load
            // and the menu's Mineral button shows ImagePlaint.
            d.SetExcavateTime(DateTime.Now.AddHours(-4));
        });
        StartToMainMenu();
        Assert.Contains("Mineral [-]\n        ImagePlaint [-]", Screen);

        // 结算界面 BtnMineral 的路径
        GameStateManager.Instance.ChangeGS<GSExcavateMine>();
        Do("wait 3");
        Assert.Contains("music: wakuangbeijing", Screen);
        // Gain, three taps on the chest, then Yes on the reward panel. The save ends with no dig,
        // 5 to 20 diamonds, and 10 to 40 fragments across the four power-up counts.
        Do("click SEHExcavateMine/Bottom/GainBtn", "wait 0.5");
        Do("click SEHExcavateMine/CaseButton", "click SEHExcavateMine/CaseButton", "click SEHExcavateMine/CaseButton", "wait 0.5");
        Do("click SEHGetPanel/Panel/ButtonYes", "wait 1");
        SEHPlayerData saved = LoadSaved();
        Assert.Equal(ExcavateType.NoExcavate, saved.isExcavate);
        Assert.InRange(saved.pDiamond, 5, 20);
        Assert.InRange(saved.pMagnet + saved.pDoublePoint + saved.pSuper + saved.pDoubleCoin, 10, 40);
    }

    [Fact]
    public void FreeFinishOnceADay()
    {
        // A dig started just now, with the free finish unused, shows the free text; GetBtn ends
        // the dig at once and uses up the free finish.
        OpenMine(d => { d.isExcavate = ExcavateType.Excavateing; d.totalTime = 10800; d.SetExcavateTime(DateTime.Now); d.pIsFirstExcavate = true; });
        Assert.Contains("FreeGetText", Screen);
        Do("click SEHExcavateMine/Bottom/GetBtn", "wait 1");
        Assert.Contains("GainBtn", Screen);
        Assert.False(LoadSaved().pIsFirstExcavate);
        Assert.Equal(ExcavateType.ExcavateFinsh, LoadSaved().isExcavate);
    }

    [Fact]
    public void SecondFinishSameDayOrdersUnpaid()
    {
        // With the free finish used, GetBtn shows the paid text and only orders; with no bill the
        // dig keeps running.
        OpenMine(d => { d.isExcavate = ExcavateType.Excavateing; d.totalTime = 10800; d.SetExcavateTime(DateTime.Now); d.pIsFirstExcavate = false; });
        Do("click SEHExcavateMine/Bottom/GetBtn", "wait 1");
        Assert.Contains("GetText", Screen);
        Assert.Equal(ExcavateType.Excavateing, LoadSaved().isExcavate);
    }

    [Fact]
    public void NewDayGivesFreeFinishAgain()
    {
        // An old day in the save makes start-up restore the free finish, both in memory and on
        // disk.
        MakeSave(d => { d.pIsFirstExcavate = false; d.pDateDay = "0"; });
        StartGame();
        Assert.True(Player.pIsFirstExcavate);
        Assert.True(LoadSaved().pIsFirstExcavate);
    }
}

/*
 * Starts from an edited save and walks through the sign-in, task, role-choice and upgrade panels,
 * checking the reward pop-up text and the saved player data after each step. StartPlayer sets the
 * guide flags before calling the test's edit, so an edit can override them. The save is written
 * before StartToMainMenu runs. Each result is read both from Screen and from LoadSaved.
 */
using System;
using Xunit;

public class SignInTaskUpgradeTests : GameTest
{
    void StartPlayer(Action<SEHPlayerData> edit)
    {
        MakeSave(d => { d.pIsGuide = false; d.pGuideID = 9; edit(d); });
        StartToMainMenu();
    }

    [Fact]
    public void SignInAddsTheDayRewardThenSaysSignedInToday()
    {
        StartPlayer(d => d.pCoin = 100);
        Do("click SEHMainPanel/BtnParent/Sign", "wait 1", "click SEHSignInPanel/Panel/SignInBtn", "wait 1");
        // The day's reward pop-up shows 500 with the sebc_1 icon.
        Assert.Contains("1 [sebc_1]\n          GameObject \"500\"", Screen);

        Do("click SEHGetPanel/Panel/ButtonYes", "wait 1", "click SEHSignInPanel/Panel/SignInBtn", "wait 1");
        Assert.Contains("今天已签到", Screen);
        SEHPlayerData saved = LoadSaved();
        // 100 + 500 = 600, so the second click on the same day added nothing, and the day counter
        // moved from 0 to 1.
        Assert.Equal(600, saved.pCoin);
        Assert.Equal(1, saved.pSignInDate);
        Assert.True(saved.pIsSignIn);
    }

    [Fact]
    public void DayThirtyStartsTheCycleAgain()
    {
        StartPlayer(d => d.pSignInDate = 29);
        Do("click SEHMainPanel/BtnParent/Sign", "wait 1", "click SEHSignInPanel/Panel/SignInBtn", "wait 1",
            "click SEHGetPanel/Panel/ButtonYes", "wait 1");
        SEHPlayerData saved = LoadSaved();
        // Signing in at day index 29 wraps the counter back to 0, and pDoubleCoin is expected to
        // be 25 afterwards.
        Assert.Equal(0, saved.pSignInDate);
        Assert.Equal(25, saved.pDoubleCoin);
    }

    [Fact]
    public void FinishedTaskPaysItsCoinsUnfinishedDoesNothing()
    {
        StartPlayer(d => { d.pMission1 = MissionType.Finsh; d.pCoin = 0; });
        Do("click SEHMainPanel/BtnParent/Task", "wait 1", "click SEHTaskPanel/Panel/Mission Two/Button", "wait 1");
        // Mission two is unfinished, so its button creates no SEHGetPanel page at all.
        Assert.Null(Page<SEHGetPanel>());

        Do("click SEHTaskPanel/Panel/Mission one/Button", "wait 1", "click SEHGetPanel/Panel/ButtonYes", "wait 1");
        SEHPlayerData saved = LoadSaved();
        // Mission one pays 20 coins on top of 0 and moves from Finsh to Receive, while mission two
        // stays NoFinsh.
        Assert.Equal(20, saved.pCoin);
        Assert.Equal(MissionType.Receive, saved.pMission1);
        Assert.Equal(MissionType.NoFinsh, saved.pMission2);
    }

    [Fact]
    public void AllClearPaysFiftyDiamondsOnceOnlyWhenAllThreeAreClaimed()
    {
        StartPlayer(d => { d.pMission1 = d.pMission2 = MissionType.Receive; d.pMission3 = MissionType.Finsh; });
        Do("click SEHMainPanel/BtnParent/Task", "wait 1", "click SEHTaskPanel/Panel/Reward", "wait 1");
        // With mission three only Finsh and not yet claimed, Reward opens nothing.
        Assert.Null(Page<SEHGetPanel>());

        Do("click SEHTaskPanel/Panel/Mission Three/Button", "wait 1", "click SEHGetPanel/Panel/ButtonYes", "wait 1",
            "click SEHTaskPanel/Panel/Reward", "wait 1");
        Assert.Contains("1 [sebc_2]\n          GameObject \"50\"", Screen);
        Do("click SEHGetPanel/Panel/ButtonYes", "wait 1", "click SEHTaskPanel/Panel/Reward", "wait 1");
        // A third click on Reward after confirming leaves the pop-up hidden, so the 50 diamonds
        // are paid once and pMission4 is stored as Receive.
        Assert.False(Page<SEHGetPanel>().pIsShow);
        SEHPlayerData saved = LoadSaved();
        Assert.Equal(50, saved.pDiamond);
        Assert.Equal(MissionType.Receive, saved.pMission4);
    }

    [Fact]
    public void ChoosingAnotherRoleSavesItAndCloseReturnsToMenu()
    {
        StartPlayer(d => d.pPlayerUnLock = "0|0|1|2|2");
        Do("click SEHMainPanel/BtnParent/Role", "wait 2", "click SEHUpgradePanel/Right", "wait 1");
        // After one Right click the shown role offers Choice; choosing it shows Selected and saves
        // model 2101.
        Assert.Contains("Choice [-]", Screen);

        Do("click SEHUpgradePanel/Choice", "wait 1");
        Assert.Contains("Selected [-]", Screen);
        Assert.Equal("2101", LoadSaved().pPlayerModelName);

        Do("click SEHUpgradePanel/Up/Close", "wait 3");
        Assert.False(Page<SEHUpgradePanel>().pIsShow);
        Assert.True(Page<SEHMainPanel>().pIsShow);
    }

    [Fact]
    public void UpgradeSpendsFragmentsAndRaisesTheLevel()
    {
        // Each role entry is id:level fields, and the fourth field is the one pMagnetLevel reads.
        // Upgrading role 1101 costs 10 fragments (35 - 10 = 25) and raises it from 1 to 2; the
        // next cost shown is 20, and 2101 keeps level 3.
        StartPlayer(d => { d.pMagnet = 35; d.pRoleCapacityLevel = "1101:1:1:1:1|2101:1:1:3:1|3101:1:1:1:1|4101:1:1:1:1|5101:1:1:1:1"; });
        Do("click SEHMainPanel/BtnParent/Role", "wait 2", "click SEHUpgradePanel/Up/Button", "wait 1");
        Assert.Contains("Button [-]\n        Text \"20\"\n        Text2 \"你有25\"", Screen);
        SEHPlayerData saved = LoadSaved();
        Assert.Equal(25, saved.pMagnet);
        Assert.Equal(2, saved.GetRoleCapacityLevel("1101").pMagnetLevel);
        Assert.Equal(3, saved.GetRoleCapacityLevel("2101").pMagnetLevel);
    }

    [Fact]
    public void UpgradeStopsAtMaxLevelAndOffersFragmentsWhenShort()
    {
        StartPlayer(d => { d.pMagnet = 100; d.pSuper = 5; d.pRoleCapacityLevel = "1101:1:1:4:1|2101:1:1:1:1|3101:1:1:1:1|4101:1:1:1:1|5101:1:1:1:1"; });
        Do("click SEHMainPanel/BtnParent/Role", "wait 2", "click SEHUpgradePanel/Up/Button", "wait 1",
            "click SEHUpgradePanel/Up/Button", "wait 1");
        Assert.Contains("Max [-]", Screen);
        // Starting at magnet level 4, the two clicks together spend 40 (100 - 40 = 60) and reach
        // level 5; after that the button shows Max.
        Assert.Equal(60, LoadSaved().pMagnet);
        Assert.Equal(5, LoadSaved().GetRoleCapacityLevel("1101").pMagnetLevel);

        Do("click SEHUpgradePanel/Up/Button2", "wait 1");
        Assert.Contains("NameImage [lbmc_12]", Screen);
        // Button2 with only 5 fragments opens the fragment offer page showing lbmc_12, and leaves
        // both fragments and super level unchanged.
        Assert.Equal(5, LoadSaved().pSuper);
        Assert.Equal(1, LoadSaved().GetRoleCapacityLevel("1101").pSuperLevel);
    }

    [Fact]
    public void TipPanelsOpenAndClose()
    {
        StartPlayer(d => { });
        Do("click SEHMainPanel/BtnParent/Role", "wait 2", "click SEHUpgradePanel/Up/PanelBtn4", "wait 1");
        Assert.Contains("DoubleCoinTipPanel", Screen);

        Do("click SEHUpgradePanel/BtnClosePanel", "wait 1");
        // BtnClosePanel takes both the tip and its own close button off Screen.
        Assert.DoesNotContain("DoubleCoinTipPanel", Screen);
        Assert.DoesNotContain("BtnClosePanel", Screen);
    }
}

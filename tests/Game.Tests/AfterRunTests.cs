/*
 * Tests of what follows a run: pausing, the revive offer with and without a pill, the settlement
 * that banks coins, and the tutorial's revive step. Each test drives the game through Do script
 * lines, which click UI paths, swipe or advance game time. It then checks the printed Screen tree,
 * the live Player and Runner objects, and the save as LoadSaved reads it back from disk.
 * RunToDeath applies the save edit before the game starts, so pill counts and balances are in
 * place when the run begins.
 */
using UnityEngine;
using Xunit;

public class AfterRunTests : GameTest
{
    /// <summary>A plain run from the menu, kept to the left lane until an obstacle kills the runner.</summary>
    void RunToDeath(System.Action<SEHPlayerData> edit)
    {
        // StartRun applies edit after its own non-tutorial defaults, so the caller's values win.
        StartRun(edit);
        // Waits 2.3 s of game time before steering; KeepToTheLeftLaneUntilHit then swipes left up
        // to 30 times and waits 3 s for the death to show.
        Do("wait 2.3");
        KeepToTheLeftLaneUntilHit();
    }

    [Fact]
    public void PauseStopsTimeNoResumesInSlowMotionYesQuitsToTheMenu()
    {
        StartRun();
        Do("click SEHRunningPanel/BtnPause");
        // z is read after the pause click, so with timeScale at 0 it must not change over the
        // following wait.
        float z = Runner.transform.position.z;
        Do("wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(z, Runner.transform.position.z);
        Assert.Contains("SEHStopPanel", Screen);

        // No resumes gradually: right after the click timeScale is still under 0.5, and 5 s later
        // it is back to 1 with the runner past its paused z.
        Do("click SEHStopPanel/ButtonNo");
        Assert.True(Time.timeScale < 0.5f);
        Do("wait 5");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Runner.transform.position.z > z);

        // Yes on a second pause ends the run, and the state machine returns to GSMain with the
        // main panel shown.
        Do("click SEHRunningPanel/BtnPause", "click SEHStopPanel/ButtonYes", "wait 2");
        Assert.IsType<GSMain>(GameStateManager.Instance.pCurrentGS);
        Assert.Contains("SEHMainPanel", Screen);
    }

    [Fact]
    public void APillRevivesAndTheRunGoesOn()
    {
        RunToDeath(p => p.pRevivePillCount = 1);
        // The revive panel prints the pill count set by the save edit, 1 here.
        Assert.Contains("Text \"你拥有：1\"", Screen);
        // BtnRevive2 spends the pill: the runner lives, the count goes from 1 to 0 and the panel
        // closes.
        Do("click SEHRevivePanel/mianban/BtnRevive2", "wait 2");
        Assert.False(Runner.pCharacterLogic.IsPlayerDie());
        Assert.Equal(0, Player.pRevivePillCount);
        Assert.DoesNotContain("SEHRevivePanel", Screen);
    }

    [Fact]
    public void WithoutAPillTheReviveIsOnlyOrderedAndCloseLeadsToTheSettlement()
    {
        RunToDeath(p => p.pRevivePillCount = 0);
        // With no pill the pill button is not rendered at all.
        Assert.DoesNotContain("BtnRevive2", Screen);
        // BtnRevive only places an order; with no bill processed the runner stays dead, and
        // BtnClose then moves on to settlement.
        Do("click SEHRevivePanel/mianban/BtnRevive", "wait 1");
        Assert.True(Runner.pCharacterLogic.IsPlayerDie());
        Do("click SEHRevivePanel/mianban/BtnClose", "wait 1");
        Assert.Contains("SEHSettlementPanel", Screen);
    }

    [Fact]
    public void SettlementBanksCoinsWithTheBonusKeepsTheBestAndMarksTasks()
    {
        // The edit sets a 100-coin balance and the two mission values whose finished states are
        // checked below.
        RunToDeath(p => { p.pRevivePillCount = 0; p.pCoin = 100; p.pMissionScore = 10; p.pMissionCoin = 1000; });
        // Score and coins are read at death, before settlement, so they can be compared with what
        // gets banked.
        int score = (int)SEHGameData.Instance.pScore, coins = SEHGameData.Instance.pCoin;
        Do("click SEHRevivePanel/mianban/BtnClose", "wait 5");
        Assert.Contains("CoinText \"" + coins + "\"", Screen);

        SEHPlayerData saved = LoadSaved();
        // Banked coins are the old 100 plus the run's coins plus one; with 37 run coins the save
        // holds 138.
        Assert.Equal(100 + coins + 1, saved.pCoin);
        Assert.Equal(score, saved.pHighestScore);
        Assert.Equal(MissionType.Finsh, saved.pMission1);
        Assert.Equal(MissionType.NoFinsh, saved.pMission2);

        // Close: the offer the code opens, then the menu, which shows the best after a restart too
        Do("click SEHSettlementPanel/BGFrame/BtnClose", "click SEHGiftPanel/Panel/Gifts/Case/CloseButton", "wait 2");
        Assert.IsType<GSMain>(GameStateManager.Instance.pCurrentGS);
        // Restart resets the world and starts again on the same save folder, so the best score the
        // menu prints comes from the saved file.
        Restart();
        Do("wait 1", "click SEHAwaitPanel/Btn", "wait 2");
        Assert.Contains("Text \"" + score + "\"", Screen);
    }

    [Fact]
    public void TutorialLeadsThroughTheRunAndResetsWhenQuitMidway()
    {
        // No MakeSave here: the default save leads into the tutorial once the start-up gift offer
        // is closed.
        StartToMainMenu();
        Do("click SEHGiftPanel/Panel/Gifts/Case/CloseButton");
        Assert.Contains("欢迎来到奔跑吧赛尔", Screen);
        Do("click SEHGuidePanel/Begin", "wait 2");
        // Begin sets guide step 1 and prompts a left swipe; the left lane sits at x = -2.5.
        Assert.Equal(1, Player.pGuideID);
        Assert.Contains("向左滑动", Screen);
        Do("swipe left", "wait 2");
        Assert.Equal(-2.5f, Runner.transform.position.x, 1);
        Assert.Contains("向右滑动", Screen);
        Do("swipe right", "wait 2", "swipe up", "wait 2", "swipe down", "wait 1");
        // Up to 20 more left swipes, stopping once the runner dies, then 3 s for the tutorial's
        // revive prompt.
        for (int i = 0; i < 20 && !Runner.pCharacterLogic.IsPlayerDie(); i++)
        {
            Do("swipe left", "wait 0.5");
        }
        Do("wait 3");
        Assert.Contains("使用复活药", Screen);
        // The tutorial's revive button uses the pill, moving to guide step 2 with 0 pills.
        Do("click SEHGuidePanel/BtnRevive2", "wait 1");
        Assert.Equal(2, Player.pGuideID);
        Assert.Equal(0, Player.pRevivePillCount);

        // quit before the settlement: the next start begins the tutorial again with a pill
        Player.Save();
        Restart();
        Do("wait 1", "click SEHAwaitPanel/Btn", "wait 2");
        Assert.Equal(0, LoadSaved().pGuideID);
        Assert.Equal(1, LoadSaved().pRevivePillCount);
        Assert.Contains("欢迎来到奔跑吧赛尔", Screen);
    }
}

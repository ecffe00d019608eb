/*
 * Tests of the run itself: lane and jump control, coin pickup, obstacles and revive, speed steps
 * and track styles, tunnels, gift boxes, rivals, power-ups and moving cars. Most start with
 * StartRun and advance game time by scripted waits, so each check depends on what the track holds
 * at that time. JumpInTheLeftLaneAt instead steps the engine frame by frame, timing a jump to the
 * runner's z rather than to the clock. WaitUntil polls a condition in 0.1 s waits.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void BeginStartsARunAndSwipesMoveTheRunner()
    {
        StartRun();
        Assert.IsType<GSGame>(GameStateManager.Instance.pCurrentGS);
        Assert.True(SEHGameData.Instance.pScore > 0);
        // The HUD prints the score truncated to an int.
        Assert.Contains("Text \"" + (int)SEHGameData.Instance.pScore + "\"", Screen);

        // Lanes are 2.5 apart: a left swipe ends at x = -2.5, and the D key brings the runner back
        // to 0.
        Do("swipe left", "wait 0.5");
        Assert.Equal(-2.5f, Runner.transform.position.x, 1);
        Do("key D", "wait 0.5");
        Assert.Equal(0f, Runner.transform.position.x, 1);

        // A swipe up lifts the runner above 0.5 within 0.2 s; after landing, S slides, dropping
        // the controller height to 0.3.
        Do("swipe up", "wait 0.2");
        Assert.True(Runner.transform.position.y > 0.5f);
        Do("wait 1.5", "key S", "wait 0.1");
        Assert.Equal(0.3f, Runner.pController.height, 2);
    }

    [Fact]
    public void CoinsCountAndDoubleCoinDoublesThem()
    {
        StartRun();
        // A run opens with 5 coins counted. After E turns on double coin, each later coin counts
        // twice, so the excess over 5 is even.
        Assert.Equal(5, SEHGameData.Instance.pCoin);
        Do("wait 0.1");
        Assert.Contains("Text \"5\"", Screen);

        Do("wait 8", "key E", "wait 3");
        Assert.True(SEHGameData.Instance.pCoin > 5);
        Assert.Equal(0, (SEHGameData.Instance.pCoin - 5) % 2);
    }

    [Fact]
    public void ObstacleHitEndsInRevivePanelButASideHitStunsFirst()
    {
        StartRun();
        Do("wait 2.3");
        // A left swipe at 2.3 s is a side hit: the runner survives and is put back in the middle
        // lane at x = 0.
        Do("swipe left", "wait 1");
        Assert.False(Runner.pCharacterLogic.IsPlayerDie());
        Assert.Equal(0f, Runner.transform.position.x, 1);

        KeepToTheLeftLaneUntilHit();
        Assert.True(Runner.pCharacterLogic.IsPlayerDie());
        Assert.Contains("SEHRevivePanel", Screen);
    }

    [Fact]
    public void SpeedStepsUpAfterTheSceneDistanceAndTheTrackChangesStyle()
    {
        StartRun();
        // At 16 per second, the first table distance takes first / 16 s, plus 2 s of slack. By
        // then the speed coefficient has stepped from 1 to 1.1 and the style has changed.
        float first = ConfigDataT<SEHSceneData>.dataMap[0].pLstPlayerAddDis[0];
        Assert.Equal(1f, Runner.pCharacterLogic.GetSpeedCoefficient());
        Do("wait " + (first / 16 + 2));
        Assert.Equal(1.1f, Runner.pCharacterLogic.GetSpeedCoefficient(), 2);
        Assert.NotEqual(1, SEHSceneManager.Instance.pSceneStyle);
    }

    [Fact]
    public void OnACommaDecimalLocaleTheSpeedStepsAsTheTableSays()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE uses a comma as the decimal separator; the table's speed step still reads as 1.1
        // after 15 s.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            StartRun();
            Do("wait 15");
            Assert.Equal(1.1f, Runner.pCharacterLogic.GetSpeedCoefficient(), 2);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void TunnelIsEnteredAndLeft()
    {
        StartRun();
        // At 12.9 s the runner is in a tunnel: the left swipe leaves x at 0, and the camera pulls
        // in to 5.5 by 2.2. 3 s later the tunnel is gone, the style has changed, and the camera is
        // back at 6.4 by 5.
        Do("wait 12.9", "swipe left", "wait 0.5");
        Assert.Equal(0f, Runner.transform.position.x, 1);
        SmoothFollow camera = SEHCameraManage.Instance.pSmoothFollow;
        Assert.Equal(5.5f, camera.distance, 1);
        Assert.Equal(2.2f, camera.height, 1);
        Do("wait 3");
        Assert.Null(Object.FindObjectOfType<SEHTunnel>());
        Assert.NotEqual(1, SEHSceneManager.Instance.pSceneStyle);
        Assert.Equal(6.4f, camera.distance, 1);
        Assert.Equal(5f, camera.height, 1);
    }

    [Fact]
    public void RunningIntoAGiftBoxOpensItsOffer()
    {
        StartRun();
        // A right swipe at the start meets a gift box within 1.2 s, opening offer lbmc_20 and
        // counting one game gift.
        Do("swipe right", "wait 1.2");
        Assert.Contains("SEHGiftPanel", Screen);
        Assert.Contains("lbmc_20", Screen);
        Assert.Equal(1, Player.pGameGift);
    }

    [Fact]
    public void TheFirstRivalRunsOffAndTheNextFallsBackAndIsBumped()
    {
        StartRun();
        // One rival is on the track at 28 s and gone by 71 s without being passed. By 323 s one
        // rival has been passed, and the bump has not killed the runner.
        Do("wait 28");
        Assert.Single(SEHCharacterManager.Instance.pLstAIPlayer);
        Do("wait 43");
        Assert.Empty(SEHCharacterManager.Instance.pLstAIPlayer);
        Assert.Equal(0, SEHGameData.Instance.pSurpassNPCCount);
        Do("wait 252");
        Assert.Equal(1, SEHGameData.Instance.pSurpassNPCCount);
        Assert.False(Runner.pCharacterLogic.IsPlayerDie());
    }

    [Fact]
    public void PowerUpsArePickedUpByTouchAndTheMagnetPullsCoinsFromTheOtherLanes()
    {
        StartRun();
        // While the magnet runs in the middle lane, 5 s adds exactly 5 coins, pulled in from the
        // other lanes.
        WaitUntil(() => Runner.pIsMagnet);
        Assert.Contains("MagnetCountDown", Screen);
        int coins = SEHGameData.Instance.pCoin;
        Do("wait 5");
        Assert.Equal(0f, Runner.transform.position.x, 1);
        Assert.Equal(coins + 5, SEHGameData.Instance.pCoin);
        WaitUntil(() => !Runner.pIsMagnet);
        Assert.DoesNotContain("MagnetCountDown", Screen);

        WaitUntil(() => Runner.pIsDoubleScore);
        Assert.Contains("DScoreCountDown", Screen);
        Assert.Contains("UI_10009", Screen);
    }

    [Fact]
    public void AfterACaveTheNewStyleIsAppliedWhenTheRunnerReachesItsFirstRoad()
    {
        StartRun();
        // Style 0's fog colour is not applied when the style switches, only 9 s later, once the
        // runner reaches the new style's first road.
        WaitUntil(() => SEHSceneManager.Instance.pSceneStyle == 0);
        Color fog = new Color(143 / 255.0f, 255 / 255.0f, 253 / 255.0f, 1);
        Assert.NotEqual(fog, RenderSettings.fogColor);
        Do("wait 9");
        Assert.Equal(fog, RenderSettings.fogColor);
    }

    [Fact]
    public void AMovingCarComesAtTheRunnerAndItsHitIsTheFlyDeath()
    {
        StartRun();
        // A right swipe at 30 s puts the runner in a car's path; the fly death leaves the model
        // more than 1 above the runner's origin.
        Do("wait 30", "swipe right", "wait 8");
        Assert.True(Runner.pCharacterLogic.IsPlayerDie());
        Assert.True(Runner.pModelObj.transform.localPosition.y > 1f);
    }

    [Fact]
    public void ATimedJumpClearsAnObstacleInTheRunnersLane()
    {
        // A jump at z 5, ahead of the obstacle 10 on, clears it and carries the runner past z 15.
        JumpInTheLeftLaneAt(5f);
        Do("wait 1");
        Assert.False(Runner.pCharacterLogic.IsPlayerDie());
        Assert.True(Runner.transform.position.z > 15f);
    }

    [Fact]
    public void ADeathInTheAirEndsOnTheRoadAndTheRevivedRunnerRunsOnIt()
    {
        // A jump at 7.5 meets the obstacle in the air, yet the body ends at y 0. After the revive
        // the runner runs on at y 0 until its next death, between z 40 and 42.
        JumpInTheLeftLaneAt(7.5f);
        Do("wait 3");
        Assert.True(Runner.pCharacterLogic.IsPlayerDie());
        Assert.Equal(0f, Runner.transform.position.y, 2);

        Do("click SEHRevivePanel/mianban/BtnRevive2");
        WaitUntil(() => Runner.pCharacterLogic.IsPlayerDie());
        Assert.Equal(0f, Runner.transform.position.y, 2);
        Assert.InRange(Runner.transform.position.z, 40f, 42f);
    }

    [Fact]
    public void TheRunnerReadsAsDeadFromTheHitUntilTheRevive()
    {
        // pIsDie is already true when the hit shows and false right after the revive click, with
        // no wait in between.
        JumpInTheLeftLaneAt(7.5f);
        Do("wait 3");
        Assert.True(Runner.pCharacterLogic.pIsDie);
        Do("click SEHRevivePanel/mianban/BtnRevive2");
        Assert.False(Runner.pCharacterLogic.pIsDie);
    }

    /// <summary>From Begin to the left lane, whose first obstacle stands 10 m on; a jump once the runner is at z.</summary>
    void JumpInTheLeftLaneAt(float z)
    {
        // The pill makes BtnRevive2 available to the tests that die.
        MakeSave(p => { p.pIsGuide = false; p.pGuideID = 9; p.pRevivePillCount = 1; });
        StartToMainMenu();
        Do("click SEHMainPanel/BtnParent/Begin");
        // The runner exists only some frames after Begin, so the engine is stepped until it does,
        // and again until it reaches z.
        while (Runner == null)
        {
            EngineLoop.Step();
        }
        Do("swipe left");
        while (Runner.transform.position.z < z)
        {
            EngineLoop.Step();
        }
        Do("swipe up");
    }

    void WaitUntil(System.Func<bool> done)
    {
        // At most 900 waits of 0.1 s, 90 s of game time; if done never holds it returns quietly,
        // and the next assert fails.
        for (int i = 0; i < 900 && !done(); i++)
        {
            Do("wait 0.1");
        }
    }
}

using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    /// <summary>A plain (non-tutorial) run started from the main menu's Begin.</summary>
    void StartRun(int seed = 1)
    {
        MakeSave(p => { p.pIsGuide = false; p.pGuideID = 9; });
        StartToMainMenu();
        Random.InitState(seed);
        Do("click SEHMainPanel/BtnParent/Begin", "wait 1");
    }

    static SEHCharacter Runner { get { return SEHCharacterManager.Instance.pPlayer; } }

    [Fact]
    public void BeginStartsARunAndSwipesMoveTheRunner()
    {
        StartRun();
        Assert.IsType<GSGame>(GameStateManager.Instance.pCurrentGS);
        Assert.True(SEHGameData.Instance.pScore > 0);
        Assert.Contains("Text \"" + (int)SEHGameData.Instance.pScore + "\"", Screen);

        Do("swipe left", "wait 0.5");
        Assert.Equal(-2.5f, Runner.transform.position.x, 1);
        Do("key D", "wait 0.5");
        Assert.Equal(0f, Runner.transform.position.x, 1);

        Do("swipe up", "wait 0.2");
        Assert.True(Runner.transform.position.y > 0.5f);
        Do("wait 1.5", "key S", "wait 0.1");
        Assert.Equal(0.3f, Runner.pController.height, 2);
    }

    [Fact]
    public void CoinsCountAndDoubleCoinDoublesThem()
    {
        StartRun();
        Assert.Equal(5, SEHGameData.Instance.pCoin);
        Assert.Contains("Text \"5\"", Screen);

        Do("key E", "wait 5");
        Assert.Equal(15, SEHGameData.Instance.pCoin);
    }

    [Fact]
    public void ObstacleHitEndsInRevivePanelButASideHitStunsFirst()
    {
        StartRun();
        Do("wait 1.8");
        Do("swipe left", "wait 1");
        Assert.False(Runner.pCharacterLogic.IsPlayerDie());
        Assert.Equal(0f, Runner.transform.position.x, 1);

        Do("swipe left", "wait 3");
        Assert.True(Runner.pCharacterLogic.IsPlayerDie());
        Assert.Contains("SEHRevivePanel", Screen);
    }

    [Fact]
    public void SpeedStepsUpAfterTheSceneDistanceAndTheTrackChangesStyle()
    {
        StartRun();
        float first = ConfigDataT<SEHSceneData>.dataMap[0].pLstPlayerAddDis[0];
        Assert.Equal(1f, Runner.pCharacterLogic.GetSpeedCoefficient());
        Do("wait " + (first / 16 + 2));
        Assert.Equal(1.1f, Runner.pCharacterLogic.GetSpeedCoefficient(), 2);
        Assert.NotEqual(1, SEHSceneManager.Instance.pSceneStyle);
    }

    [Fact]
    public void TunnelIsEnteredAndLeft()
    {
        StartRun();
        Do("wait 7", "swipe left", "wait 0.5");
        Assert.Equal(0f, Runner.transform.position.x, 1);
        Assert.Equal(5.5f, SEHCameraManage.Instance.pSmoothFollow.distance);
        Do("wait 3");
        Assert.Null(Object.FindObjectOfType<SEHTunnel>());
        Assert.Equal(6.4f, SEHCameraManage.Instance.pSmoothFollow.distance);
    }

    [Fact]
    public void BumpedRivalCountsForTask3()
    {
        StartRun(2);
        Do("wait 40");
        Assert.Equal(1, SEHGameData.Instance.pSurpassNPCCount);
    }
}

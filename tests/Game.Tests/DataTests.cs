/*
 * Tests of the save file and config tables: a saved SEHPlayerData is compared with a fresh one
 * loaded from the same folder, and tables are read from ConfigDataT<T>.dataMap.
 */
using System;
using System.IO;
using Xunit;

public class DataTests : GameTest
{
    [Fact]
    public void SaveAndLoadKeepCoinsDiamondsAndUnlocks()
    {
        SEHPlayerData data = new SEHPlayerData();
        data.pCoin = 1234;
        data.pDiamond = 56;
        data.SetPlayerUnlock(1, "0");
        data.Save();

        SEHPlayerData loaded = LoadSaved();
        Assert.Equal(1234, loaded.pCoin);
        Assert.Equal(56, loaded.pDiamond);
        Assert.Equal("0", loaded.pLstPlayerUnLock[1]);
    }

    [Fact]
    public void NewDayResetsTasksSignInAndFreeDig()
    {
        SEHPlayerData data = new SEHPlayerData();
        // A stored day of "0" cannot match today's yyyy-MM-dd string, so loading takes the new-day
        // path: tasks, sign-in and the free dig reset, the day becomes today, and coins are kept.
        data.pDateDay = "0";
        data.pIsSignIn = true;
        data.pIsFirstExcavate = false;
        data.pMission1 = MissionType.Receive;
        data.pCoin = 77;
        data.Save();

        SEHPlayerData loaded = LoadSaved();
        Assert.False(loaded.pIsSignIn);
        Assert.True(loaded.pIsFirstExcavate);
        Assert.Equal(MissionType.NoFinsh, loaded.pMission1);
        Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), loaded.pDateDay);
        Assert.Equal(77, loaded.pCoin);
    }

    [Fact]
    public void TablesAreReadThroughTheirOwnCode()
    {
        SEHSceneData scene = ConfigDataT<SEHSceneData>.dataMap[0];
        Assert.NotEmpty(scene.pLstChangeRoadTime);
        Assert.True(scene.pLstChangeRoadTime[0] > 0);
        Assert.Equal(30, ConfigDataT<SEHSigninData>.dataMap.Count);
        Assert.True(ConfigDataT<PaymentData>.dataMap.ContainsKey(16));
    }

    [Fact]
    public void MissingTableFileGivesAnEmptyTable()
    {
        // PetData has no table file, and its dataMap ends up empty rather than throwing.
        Assert.Empty(ConfigDataT<PetData>.dataMap);
    }
}

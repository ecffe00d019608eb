using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class RunTests : GameTest
{
    readonly ITestOutputHelper log;
    public RunTests(ITestOutputHelper o) { log = o; }

    /// <summary>A plain (non-tutorial) run started from the main menu's Begin.</summary>
    void StartRun()
    {
        MakeSave(p => { p.pIsGuide = false; p.pGuideID = 9; });
        StartToMainMenu();
        Random.InitState(1);
        Do("click SEHMainPanel/BtnParent/Begin", "wait 1");
    }

    static SEHCharacter Runner { get { return SEHCharacterManager.Instance.pPlayer; } }

    [Fact]
    public void Debug()
    {
        StartRun();
        for (int i = 0; i < 20; i++)
        {
            Do("wait 0.25");
            log.WriteLine(Runner.transform.position + " " + Runner.pCharacterLogic.IsPlayerDie() + " " + SEHGameData.Instance.pScore);
        }
    }
}

using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class AfterRunTests : GameTest
{
    readonly ITestOutputHelper o;
    public AfterRunTests(ITestOutputHelper o) { this.o = o; }
    static SEHCharacter Runner { get { return SEHCharacterManager.Instance.pPlayer; } }

    [Fact]
    public void Probe()
    {
        MakeSave(p => { p.pIsGuide = false; p.pGuideID = 9; p.pRevivePillCount = 1; });
        StartToMainMenu();
        Do("click SEHMainPanel/BtnParent/Begin", "wait 3.3");
        for (int i = 0; i < 20 && !Runner.pCharacterLogic.IsPlayerDie(); i++) Do("swipe left", "wait 0.5");
        Do("wait 3");
        o.WriteLine(Screen);
        Do("click SEHRevivePanel/mianban/BtnRevive2");
        for (int i = 0; i < 30; i++)
        {
            Do("wait 0.1");
            o.WriteLine(Time.timeScale + " " + Runner.pCharacterLogic.IsPlayerDie() + " " + Runner.pCharacterLogic.IsStopBehavior() + " " + Runner.transform.position + " " + SEHGameData.Instance.pScore);
        }
    }
}

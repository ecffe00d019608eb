/*
 * Checks the settings panel through click and wait steps, reading both the screen text and the
 * saved player data. Turning music and sound off saves "0" for both flags, and music stays off
 * after a restart. Turning them back on saves "1". A second test checks that About shows the game
 * info and that Close switches visibility from the settings panel back to the main panel.
 */
using Xunit;

public class SettingsTests : GameTest
{
    const string Music = "click SEHSetUpPanel/Panel/Music";
    const string Sound = "click SEHSetUpPanel/Panel/Sound";

    [Fact]
    public void MusicAndSoundTogglesAreKeptAcrossARestart()
    {
        StartToMainMenu();
        Do("click SEHMainPanel/BtnParent/Setting", "wait 0.5");
        Assert.Contains("music: background", Screen);

        Do(Music, Sound);
        Assert.Contains("music: -", Screen);
        Assert.Equal("0", LoadSaved().pPlayerBgMusic);
        Assert.Equal("0", LoadSaved().pPlayerSound);

        // After the restart the title screen must still show music off, so the off state is taken
        // from the save rather than reset.
        Restart();
        Do("wait 1");
        Assert.Contains("music: -", Screen);

        Do("click SEHAwaitPanel/Btn", "wait 2", "click SEHMainPanel/BtnParent/Setting", "wait 0.5", Music, Sound);
        Assert.Contains("music: background2", Screen);
        Assert.Equal("1", LoadSaved().pPlayerBgMusic);
        Assert.Equal("1", LoadSaved().pPlayerSound);
    }

    [Fact]
    public void AboutShowsTheGameInfoAndCloseReturnsToTheMenu()
    {
        StartToMainMenu();
        Do("click SEHMainPanel/BtnParent/Setting", "wait 0.5", "click SEHSetUpPanel/Panel/About/Button");
        Assert.Contains("奔跑吧！赛尔号", Screen);

        Do("click SEHSetUpPanel/Panel/Close", "wait 0.5");
        Assert.False(Page<SEHSetUpPanel>().pIsShow);
        Assert.True(Page<SEHMainPanel>().pIsShow);
    }
}

/*
 * Starts the game at the title panel; its button switches the state to GSLoading right away, and
 * two seconds later to GSMain, with the main panel shown and the title hidden.
 */
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void TitleButtonReachesMainMenuThroughLoading()
    {
        StartGame();
        Do("wait 1");
        Assert.Contains("SEHAwaitPanel", Screen);
        Assert.Contains("music: background", Screen);

        Do("click SEHAwaitPanel/Btn");
        Assert.IsType<GSLoading>(GameStateManager.Instance.pCurrentGS);

        Do("wait 2");
        Assert.IsType<GSMain>(GameStateManager.Instance.pCurrentGS);
        Assert.True(Page<SEHMainPanel>().pIsShow);
        Assert.False(Page<SEHAwaitPanel>().pIsShow);
        Assert.Contains("SEHMainPanel", Screen);
    }
}

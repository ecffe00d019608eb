/// <summary>
/// Transitional state. JumpGS starts a coroutine that clears the pending switch, unloads the
/// current level one frame later, and then jumps to the next state one frame after that.
/// </summary>
public class GSLoading : GameState
{
    private const string SCENE_NAME = "LoadingScreen";

    public GSLoading()
    {
        mGameMode = EGameMode.UI;
        mGameState = EGameState.GSLoading;
    }

    public override void JumpGS()
    {
        base.JumpGS();
        GameInterface.Instance.DoCoroutine(new MonoCoroutine(ClearResources), null);
    }

    protected override void OnGameStateGoingUnload()
    {
        base.OnGameStateGoingUnload();
    }

    System.Collections.IEnumerator ClearResources(ParamTable pt)
    {
        GameStateManager.Instance.ClearSwitchGS();
        yield return 0;

        GameInterface.Instance.OnLevelGoingUnload();
        yield return 0;

        GameStateManager.Instance.JmpToGS();
    }
}

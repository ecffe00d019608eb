/// <summary>
/// 主界面状态
/// </summary>
public class GSMain : GameState
{
    private const string SCENE_NAME = "MainScreen";

    public GSMain()
    {
        mGameMode = EGameMode.UI;
        mGameState = EGameState.GSMain;
    }

    public override void JumpGS()
    {
        base.JumpGS();
        // The base call runs OnGameStateInit first, and then GameSceneManager loads MainScreen.
        // That load later calls OnPreloadingRes and OnFinishLoadingScene on the current state.
        LoadScene(SCENE_NAME);
    }

    protected override System.Collections.IEnumerator OnPreloadingRes()
    {
        GameSceneManager.Instance.SetTargetProcess(80);
        // The main panel is created while the loading bar is shown. The 0.2 s wait keeps 80%
        // visible before 100.
        CreateAndGetUIPage<SEHMainPanel>(null);
        yield return new UnityEngine.WaitForSeconds(0.2f);
        GameSceneManager.Instance.SetTargetProcess(100);
    }

    protected override void OnFinishLoadingScene()
    {
        base.OnFinishLoadingScene();

        SEHAudioManager.Instance.ClearAllAudio();
        SEHAudioManager.Instance.PlayAudio("background", true, true, AudioType.BgMusic);

        // Requested again here to get the panel for showing. Its type is already recorded in the
        // state's page list.
        SEHMainPanel panel = CreateAndGetUIPage<SEHMainPanel>(null);
        if (null != panel)
        {
            panel.Show();
        }
    }
}

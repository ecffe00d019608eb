/// <summary>
/// Game state for the mining screen. JumpGS releases the character and effect managers and starts
/// an asynchronous load of the main scene. During loading, OnPreloadingRes builds the UI pages in
/// staggered steps and raises the progress target. When the scene has loaded, the background music
/// starts and the mining page is shown. On unload, the types of the open pages are recorded in a
/// static list.
/// </summary>
public class GSExcavateMine : GameState {

    private const string SCENE_NAME = "MainScreen";

    /// <summary>
    /// Static, so the recorded page types outlive any one state instance; both the unload handler
    /// and JumpToUI append to it.
    /// </summary>
    private static System.Collections.Generic.List<System.Type> typeList = new System.Collections.Generic.List<System.Type>();

    public override void JumpGS()
    {
        base.JumpGS();
        SEHCharacterManager.Instance.Release();
        SEHEffectManage.Instance.Release();
        ParamTable table = new ParamTable();
        table.SetString(SCENE_TAG, SCENE_NAME);
        GameSceneManager.Instance.LoadAsyncScene(table);
    }

    protected override void OnGameStateWasLoaded(int levelId)
    {
        base.OnGameStateWasLoaded(levelId);
    }

    protected override System.Collections.IEnumerator OnPreloadingRes()
    {
        // The target is set to 80 before the pages are built and raised to 100 only after the last
        // one, so the final 20 points of progress cover page creation.
        GameSceneManager.Instance.SetTargetProcess(80);

        SEHMainPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>(null);
        // Each 0.2 s wait spreads page creation across frames; the four waits add about 0.8 s to
        // loading.
        yield return new UnityEngine.WaitForSeconds(0.2f);

        SEHExcavateMine excavateMinepanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHExcavateMine>(null);
        yield return new UnityEngine.WaitForSeconds(0.2f);

        SEHUpgradePanel upgradePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHUpgradePanel>(null);
        SEHSignInPanel signInPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHSignInPanel>(null);
        yield return new UnityEngine.WaitForSeconds(0.2f);

        SEHTaskPanel taskPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHTaskPanel>(null);
        yield return new UnityEngine.WaitForSeconds(0.2f);
        GameSceneManager.Instance.SetTargetProcess(100);
    }

    protected override void OnFinishLoadingScene()
    {
        base.OnFinishLoadingScene();

        SEHAudioManager.Instance.ClearAllAudio();
        SEHAudioManager.Instance.PlayAudio("wakuangbeijing", true, true, AudioType.BgMusic);

        // CreateAndGetUIPage is called again for the page type already built during preloading;
        // the null check skips Show if no page came back.
        SEHExcavateMine excavateMinepanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHExcavateMine>(null);
        if (null != excavateMinepanel)
        {
            excavateMinepanel.Show();
        }
    }

    protected override void OnGameStateInit()
    {
        base.OnGameStateInit();
    }

    protected override void OnGameStateGoingUnload()
    {
        base.OnGameStateGoingUnload();

        // Every normal page type is appended in list order, except CJLoadingPanel, which is
        // skipped.
        for (int i = 0; i < UIManager.Instance.pNormalList.Count; i++)
        {
            if(UIManager.Instance.pNormalList[i].GetType() == typeof(CJLoadingPanel))
            {
                continue;
            }
            typeList.Add(UIManager.Instance.pNormalList[i].GetType());
        }

    }

    public static void JumpToUI(System.Type ui)
    {        
        // Appends without a duplicate check, so the same type can appear more than once.
        typeList.Add(ui);
    }
}

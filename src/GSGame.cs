/*
 * Loads the game scene and builds its objects in two phases. OnPreloadingRes runs as a coroutine:
 * it preloads character prefabs, creates the scene manager with three road styles, the following
 * camera and the gesture input, and raises the target progress from 30 to 80. OnFinishLoadingScene
 * then creates the player, points the camera at it, starts it running and shows the running panel.
 * The second phase needs the first to have run, because it uses m_SmoothFollow, which is only set
 * in OnPreloadingRes.
 */
using UnityEngine;

/// <summary>
/// 游戏状态：加载"GameScreen"，创建场景里的物体（场景管理、镜头、手势输入、玩家）和游戏界面
/// </summary>
public class GSGame : GameState
{
    private const string SCENE_NAME = "GameScreen";
    private const string ROAD_PATH = "Prefabs/GameScene/Road/";

    private SmoothFollow m_SmoothFollow;

    public GSGame()
    {
        mGameMode = EGameMode.NormalGame;
        mGameState = EGameState.GSGame;
    }

    public override void JumpGS()
    {
        base.JumpGS();
        LoadScene(SCENE_NAME);
    }

    protected override System.Collections.IEnumerator OnPreloadingRes()
    {
        GameSceneManager.Instance.SetTargetProcess(30);
        SEHGameData.Reset();
        foreach (int id in ConfigDataT<SEHCharacterData>.dataMap.Keys)
        {
            // One prefab is loaded for each character id in the config table, keyed by the id as
            // text.
            SEHCharacterManager.Instance.AddPlayerResObj(id.ToString(), Resources.Load(SEHCharacterManager.CHARACTER_PREFAB_PATH + id));
        }
        // Yielding lets a frame pass between loading characters and building the scene objects.
        yield return null;

        // 场景里的物体
        GameObject sceneObj = new GameObject("SEHSceneManager");
        SEHSceneManager sceneManager = sceneObj.AddComponent<SEHSceneManager>();
        sceneManager.pSkyBoxLogic = new SkyBoxLogic();
        // This adds Road1_0, Road2_0 and Road3_0.
        for (int style = 1; style <= 3; style++)
        {
            string name = "Road" + style + "_0";
            sceneManager.AddRoadResObj(name, Resources.Load(ROAD_PATH + name));
        }

        GameObject cameraObj = new GameObject("Main Camera");
        m_SmoothFollow = cameraObj.AddComponent<SmoothFollow>();
        // 平时的跟随距离（出隧道时 TunnelOutTrigger 恢复的值）
        m_SmoothFollow.distance = 6.4f;
        cameraObj.AddComponent<SEHCameraManage>();

        new GameObject("InputGesture").AddComponent<InputGesture>();
        GameSceneManager.Instance.SetTargetProcess(80);
        yield return null;
    }

    protected override void OnFinishLoadingScene()
    {
        base.OnFinishLoadingScene();
        SEHCharacterManager.Instance.CreatePlayer();
        SEHCharacter player = SEHCharacterManager.Instance.pPlayer;
        // The camera was created during preloading; here it gets its target.
        m_SmoothFollow.target = player.transform;
        // 开跑
        player.pCharacterLogic.SetBehaviorStatus(ESEHCharacterMotion.Run);
        SEHRunningPanel panel = CreateAndGetUIPage<SEHRunningPanel>();
        if (null != panel)
        {
            panel.Show();
        }
    }
}

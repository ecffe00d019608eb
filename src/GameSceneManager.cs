/*
 * Runs a scene change as a coroutine on GameInterface. It shows the loading panel at 0%, waits a
 * frame, and records the scene name. It then tells the current state its level index and runs that
 * state's preload coroutine to the end. Finally it sets 100%, hides the panel and calls the
 * state's finish hook. SetTargetProcess updates the bar only while mLoadingPanel is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景加载：场景在此只是一个名字；加载时显示加载界面，执行状态的预加载，再通知加载完成
/// </summary>
public class GameSceneManager : SingletonNoMono<GameSceneManager>
{
    private static readonly List<string> mSceneNames = new List<string> { "LoadingScreen", "MainScreen", "GameScreen" };

    private CJLoadingPanel mLoadingPanel;

    public void LoadAsyncScene(ParamTable table)
    {
        GameInterface.Instance.StartCoroutine(LoadScene(GameStateManager.Instance.pCurrentGS, table.GetString(GameState.SCENE_TAG)));
    }

    public void SetTargetProcess(int process)
    {
        if (mLoadingPanel != null)
        {
            mLoadingPanel.SetProcess(process);
        }
    }

    private IEnumerator LoadScene(GameState state, string sceneName)
    {
        // 换场景时恢复时间（结算时礼包暂停的时间不带到下一场景）
        Time.timeScale = 1;
        mLoadingPanel = UIManager.Instance.CreateAndGetUIPage<CJLoadingPanel>();
        mLoadingPanel.Show();
        SetTargetProcess(0);
        yield return null;

        Application.loadedLevelName = sceneName;
        // IndexOf gives the level index, so "GameScreen" gives 2 and an unlisted name gives -1.
        state.SceneWasLoaded(mSceneNames.IndexOf(sceneName));
        yield return GameInterface.Instance.StartCoroutine(state.PreloadingRes());

        SetTargetProcess(100);
        mLoadingPanel.Hide();
        mLoadingPanel = null;
        state.FinishLoadingScene();
    }
}

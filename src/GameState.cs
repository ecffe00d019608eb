/*
 * Base for game states. Managers drive a state through JumpGS, SceneWasLoaded, PreloadingRes,
 * FinishLoadingScene and GoingUnload, and each forwards to a protected virtual hook that
 * subclasses override. Each page type the state creates through CreateAndGetUIPage is recorded
 * once, so ReleaseUIPages destroys exactly those pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 游戏状态基类：状态的页面经由UIManager创建，状态切换时释放
/// </summary>
public class GameState
{
    public const string SCENE_TAG = "SceneName";

    protected EGameMode mGameMode;
    protected EGameState mGameState;

    /// <summary>
    /// Holds types, not instances. Duplicates are skipped, and release destroys pages by type
    /// through UIManager.
    /// </summary>
    private List<Type> mPageTypes = new List<Type>();

    public EGameState pGameState
    {
        get { return mGameState; }
    }

    public virtual void JumpGS()
    {
        OnGameStateInit();
    }

    protected virtual void OnGameStateInit()
    {
    }

    protected virtual IEnumerator OnPreloadingRes()
    {
        yield break;
    }

    protected virtual void OnFinishLoadingScene()
    {
    }

    protected virtual void OnGameStateWasLoaded(int levelId)
    {
    }

    protected virtual void OnGameStateGoingUnload()
    {
    }

    /// <summary>
    /// 释放上个场景的角色和特效，加载场景
    /// </summary>
    protected void LoadScene(string sceneName)
    {
        // Characters and effects from the previous scene are released before the load starts.
        SEHCharacterManager.Instance.Release();
        SEHEffectManage.Instance.Release();
        ParamTable table = new ParamTable();
        table.SetString(SCENE_TAG, sceneName);
        GameSceneManager.Instance.LoadAsyncScene(table);
    }

    public T CreateAndGetUIPage<T>(object data = null, UIBoxBase prePanel = null) where T : UIBoxBase
    {
        if (!mPageTypes.Contains(typeof(T)))
        {
            mPageTypes.Add(typeof(T));
        }
        return UIManager.Instance.CreateAndGetUIPage<T>(data, prePanel);
    }

    public T GetUIPage<T>() where T : UIBoxBase
    {
        return UIManager.Instance.GetUIPage<T>();
    }

    // 由GameSceneManager/GameStateManager调用
    public void SceneWasLoaded(int levelId)
    {
        OnGameStateWasLoaded(levelId);
    }

    /// <summary>
    /// Returns the iterator without running it. The caller must run it as a coroutine for the hook
    /// to execute.
    /// </summary>
    public IEnumerator PreloadingRes()
    {
        return OnPreloadingRes();
    }

    public void FinishLoadingScene()
    {
        OnFinishLoadingScene();
    }

    public void GoingUnload()
    {
        OnGameStateGoingUnload();
    }

    public void ReleaseUIPages()
    {
        for (int i = 0; i < mPageTypes.Count; i++)
        {
            UIManager.Instance.DestroyUIPage(mPageTypes[i]);
        }
        // Cleared so that a second call destroys nothing.
        mPageTypes.Clear();
    }
}

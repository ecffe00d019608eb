/*
 * Boot object kept across scene loads. Awake stores the instance, loads saved player data and
 * initialises the purchase and HTTP systems in list order. Update ticks each system with the frame
 * delta, and OnDestroy destroys them and empties the list. Start opens the await panel.
 * DoCoroutine lets code that is not a MonoBehaviour run coroutines on this object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏入口：第一个场景上的物体。启动状态管理、界面管理和各系统，打开标题界面
/// </summary>
public class GameInterface : MonoBehaviour
{
    private static GameInterface mInstance;

    private List<SystemBase> mSystems = new List<SystemBase>();

    public static GameInterface Instance
    {
        get { return mInstance; }
    }

    void Awake()
    {
        mInstance = this;
        DontDestroyOnLoad(gameObject);
        // Loaded before the systems are initialised, so saved values are in place before any
        // system's Init runs.
        SEHPlayerData.Instance.Load();

        mSystems.Add(PurchaseManager.Instance);
        mSystems.Add(HttpRequestManager.Instance);
        for (int i = 0; i < mSystems.Count; i++)
        {
            mSystems[i].Init();
        }
    }

    void Start()
    {
        SEHAwaitPanel panel = UIManager.Instance.CreateAndGetUIPage<SEHAwaitPanel>();
        if (null != panel)
        {
            panel.Show();
        }
    }

    void Update()
    {
        for (int i = 0; i < mSystems.Count; i++)
        {
            mSystems[i].Update(Time.deltaTime);
        }
    }

    void OnDestroy()
    {
        for (int i = 0; i < mSystems.Count; i++)
        {
            mSystems[i].Destroy();
        }
        mSystems.Clear();
    }

    public void DoCoroutine(MonoCoroutine routine, ParamTable table)
    {
        StartCoroutine(routine(table));
    }

    /// <summary>
    /// 关卡卸载：销毁上一个场景里的物体（DontDestroyOnLoad的除外）
    /// </summary>
    public void OnLevelGoingUnload()
    {
        EngineLoop.UnloadScene();
    }
}

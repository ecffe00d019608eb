/// <summary>
/// 状态管理：ChangeGS先进入GSLoading，清理旧状态后跳到目标状态
/// </summary>
public class GameStateManager : SingletonNoMono<GameStateManager>
{
    private GameState mCurrentGS;
    private GameState mSwitchGS;
    private GameState mLastGS;

    public GameState pCurrentGS
    {
        get { return mCurrentGS; }
    }

    public void ChangeGS<T>() where T : GameState, new()
    {
        // The target is created now but entered only later through JmpToGS. A second ChangeGS
        // before that replaces it.
        mSwitchGS = new T();
        if (mCurrentGS != null)
        {
            mCurrentGS.GoingUnload();
            // The outgoing state is kept so ClearSwitchGS can release its pages after the loading
            // state has taken over.
            mLastGS = mCurrentGS;
        }
        mCurrentGS = new GSLoading();
        mCurrentGS.JumpGS();
    }

    /// <summary>
    /// 释放切换前状态的页面
    /// </summary>
    public void ClearSwitchGS()
    {
        if (mLastGS != null)
        {
            mLastGS.ReleaseUIPages();
            mLastGS = null;
        }
    }

    /// <summary>
    /// 跳到排队的目标状态
    /// </summary>
    public void JmpToGS()
    {
        if (mSwitchGS == null)
        {
            // Without a queued target, a further call does nothing.
            return;
        }
        if (mCurrentGS != null)
        {
            // The loading state gets its unload hook before the target is entered.
            mCurrentGS.GoingUnload();
        }
        mCurrentGS = mSwitchGS;
        mSwitchGS = null;
        mCurrentGS.JumpGS();
    }
}

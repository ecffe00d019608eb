/// <summary>
/// 系统基类：由GameInterface初始化、每帧更新、销毁
/// </summary>
public abstract class SystemBase
{
    /// <summary>
    /// The public methods only forward to protected virtual hooks. Subclasses override
    /// OnSystemInit, OnSystemUpdate and OnSystemDestroy, which do nothing by default.
    /// </summary>
    public void Init()
    {
        OnSystemInit();
    }

    public void Update(float deltaTime)
    {
        OnSystemUpdate(deltaTime);
    }

    public void Destroy()
    {
        OnSystemDestroy();
    }

    protected virtual void OnSystemInit()
    {
    }

    protected virtual void OnSystemUpdate(float deltaTime)
    {
    }

    protected virtual void OnSystemDestroy()
    {
    }
}

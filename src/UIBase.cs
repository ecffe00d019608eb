/// <summary>
/// 界面基类
/// </summary>
public abstract class UIBase : UIElement
{
    public virtual void Back()
    {
    }

    /// <summary>
    /// UIBoxBase.Show calls this last, after activating the page and informing UIManager.
    /// </summary>
    protected virtual void OnShow()
    {
    }
}

/// <summary>
/// 界面（页面）基类：由UIManager创建、显示、隐藏
/// </summary>
public class UIBoxBase : UIBase
{
    private bool mIsShow;

    public bool pIsShow
    {
        get { return mIsShow; }
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
        // Moving the object to the end of its parent's children makes UGUI draw it over its
        // siblings.
        transform.SetAsLastSibling();
        mIsShow = true;
        UIManager.Instance.OnPageShow(this);
        OnShow();
    }

    public override void Hide()
    {
        // This is captured before the flag is cleared, so OnHide runs only for a page that was
        // shown, while UIManager still hears of every Hide.
        bool wasShow = mIsShow;
        mIsShow = false;
        UIManager.Instance.OnPageHide(this);
        gameObject.SetActive(false);
        if (wasShow)
        {
            OnHide();
        }
    }

    protected virtual void OnHide()
    {
    }

    public virtual void SetStateData(object data, UIBoxBase prePanel = null)
    {
    }
}

/*
 * A prompt box whose cancel button first hides the box and then calls the optional OnTipCancel
 * callback with the clicked object.
 */
using UnityEngine;

/// <summary>
/// 退出提示框
/// </summary>
public class CJTipsPanel : UIBoxBase
{
    public UIButton.VoidDelegate OnTipCancel;

    private UIButton m_BtnCancel;

    protected override void OnCreate()
    {
        base.OnCreate();
        m_BtnCancel = GetElement<UIButton>("Panel/Cancel");
        m_BtnCancel.OnBindEventClick(ButtonClick);
    }

    void ButtonClick(GameObject go)
    {
        Hide();
        if (OnTipCancel != null)
        {
            OnTipCancel(go);
        }
    }
}

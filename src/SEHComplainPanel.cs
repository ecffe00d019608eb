/*
 * Binds Panel/Close on creation so that clicking it hides this panel. The show and hide overrides
 * only call their base versions.
 */
using UnityEngine;

public class SEHComplainPanel : UIBoxBase
{
    private UIButton btnClose;

    public SEHComplainPanel()
	{

	}
	protected override	void	OnCreate()
	{
		base.OnCreate();
        btnClose = this.GetElement<UIButton>("Panel/Close");
        btnClose.OnBindEventClick( ButtonClick );
    }
	protected override	void	OnShow()
	{
		base.OnShow();
    }
	protected override	void	OnHide()
	{
		base.OnHide();
	}
    private void ButtonClick( GameObject _obj )
	{
        if (_obj == btnClose.gameObject)
        {
            Hide();
        }
	}
}

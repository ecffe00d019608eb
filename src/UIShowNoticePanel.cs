/*
function:控制那个说明框的弹出
*/
using UnityEngine;

public class UIShowNoticePanel
{
    public UIShowNoticePanel()
    {
    }
    /// <summary>
    /// Matches ShowNoticePanel.Init, except that the page is requested from UIManager rather than
    /// from the current game state. If no page comes back, nothing is shown.
    /// </summary>
    public void Init(NoticeType _noticeType, GetNoticeInfo.VoidDelegate Confirm = null, GetNoticeInfo.VoidDelegate Cancel = null, GoodType _goodType = GoodType.Null, string _text = "")
    {
        SEHNoticePanel tPanel = UIManager.Instance.CreateAndGetUIPage<SEHNoticePanel>(new GetNoticeInfo(_noticeType, Confirm, Cancel, _goodType, _text));
        if (null != tPanel)
        {
            tPanel.Show();
        }

    }

}

/*
function:弹出通知中需要的提示信息
*/
using UnityEngine;

public class GetNoticeInfo : AbstractStruct {
    public NoticeType noticeType;

    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate OnTipConfirm;
    public VoidDelegate OnTipCancel;
    public GoodType goodType;
    public string text;
    /// <summary>
    /// Bundles what SEHNoticePanel.SetStateData unpacks. Either callback may stay null; goodType
    /// only matters for NotEnough notices, and text is only displayed for the Confirm notice type.
    /// </summary>
    public GetNoticeInfo(NoticeType _noticeType, VoidDelegate Confirm = null, VoidDelegate Cancel = null, GoodType _goodType= GoodType.Null, string _text = "")
    {
        noticeType = _noticeType;
        OnTipConfirm = Confirm;
        OnTipCancel = Cancel;
        goodType = _goodType;
        text = _text;
    }
}

/*
 * Popup page that binds its Panel/Close button on creation. A click sets the player's WeChatGift
 * field to 1, saves the player data and hides the page.
 */
using UnityEngine;

/// <summary>
/// 微信公众号弹窗：关闭后记下已弹出（WeChatGift）
/// </summary>
public class XCOfficialPanel : UIBoxBase
{
    private UIButton m_BtnClose;

    protected override void OnCreate()
    {
        base.OnCreate();
        m_BtnClose = GetElement<UIButton>("Panel/Close");
        m_BtnClose.OnBindEventClick(ButtonClick);
    }

    void ButtonClick(GameObject go)
    {
        DataCenter.Instance.PlayerData.WeChatGift = 1;
        SEHPlayerData.Instance.Save();
        Hide();
    }
}

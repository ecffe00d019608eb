/*
传入NoticePanel类型
初始化那个提示框
1-退出确认  事件回调OnTipConfirm
2-购买真伪确认
3-金钱不足
*/
using UnityEngine;

public class SEHNoticePanel : UIBoxBase
{
    /// <summary>
    /// Each notice type switches on only the buttons it needs: yes and no together for a question,
    /// or ok alone for an acknowledgement.
    /// </summary>
    UIButton yesBtn;
    UIButton noBtn;
    UIButton okBtn;

    /// <summary>
    /// These are copied from the latest GetNoticeInfo in SetStateData. When one is null, its button
    /// only hides the panel.
    /// </summary>
    GetNoticeInfo.VoidDelegate OnTipConfirm;
    GetNoticeInfo.VoidDelegate OnTipCancel;
    UIText text;

    GetNoticeInfo m_GetNoticeInfo;

    protected override void OnCreate()
    {
        base.OnCreate();
        yesBtn = GetElement<UIButton>("ButtonYes");
        // All three buttons share ButtonClick, which tells them apart by comparing the clicked
        // GameObject with each button's object.
        yesBtn.OnBindEventClick(ButtonClick);
        noBtn = GetElement<UIButton>("ButtonNo");
        noBtn.OnBindEventClick(ButtonClick);
        okBtn = GetElement<UIButton>("ButtonOK");
        okBtn.OnBindEventClick(ButtonClick);
        text = GetElement<UIText>("Text");

        // This runs once, at creation, so the button sprites follow the language setting of that
        // moment.
        VersionChange();
    }

    /// <summary>
    /// 英文版修改
    /// </summary>
    private void VersionChange()
    {
        string tStrPath = "Image/SEHStopPanel/";

        // A LanguageSelect result of 1 selects English assets and texts, here and in SetStateData.
        // Here any other value keeps the default sprites.
        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
        {
            yesBtn.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(tStrPath + "ztjm_6_us"));
            noBtn.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(tStrPath + "ztjm_5_us"));
            okBtn.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(tStrPath + "ztjm_OK_us"));
        }
    }

    /// <summary>
    /// Each branch runs its callback before Hide. The ok button reuses the confirm callback, so a
    /// one-button notice reports acknowledgement through OnTipConfirm.
    /// </summary>
    void ButtonClick(GameObject _obj)
    {
        if (_obj == yesBtn.gameObject)
        {
            if (OnTipConfirm != null)
            {
                OnTipConfirm(_obj);
            }
            Hide();
        }

        else if (_obj == noBtn.gameObject)
        {
            if (OnTipCancel != null)
            {
                OnTipCancel(_obj);
            }
            Hide();
        }
        else if (_obj == okBtn.gameObject)
        {
            if (OnTipConfirm != null)
            {
                OnTipConfirm(_obj);
            }
            Hide();
        }
    }
    /// <summary>
    /// Configures the text, font and visible buttons for the notice type of a GetNoticeInfo. If
    /// data is null or of any other type, the method returns early and leaves the previous text,
    /// buttons and callbacks in place.
    /// </summary>
    public override void SetStateData(object data, UIBoxBase prePanel = null)
    {
        m_GetNoticeInfo = data as GetNoticeInfo;
        if (m_GetNoticeInfo == null)
            return;
        // All buttons are hidden first so that each case only enables its own. A notice type that
        // the switch does not handle ends up with no visible button.
        yesBtn.gameObject.SetActive(false);
        noBtn.gameObject.SetActive(false);
        okBtn.gameObject.SetActive(false);

        NoticeType noticeType = m_GetNoticeInfo.noticeType;
        // Both callbacks are overwritten on every call, including with null, so handlers from an
        // earlier notice do not carry over into this one.
        OnTipConfirm = m_GetNoticeInfo.OnTipConfirm;
        OnTipCancel = m_GetNoticeInfo.OnTipCancel;
        GoodType goodType = m_GetNoticeInfo.goodType;
        string noticeText = m_GetNoticeInfo.text;
        // Only the NotEnough case fills this, with an item name chosen from goodType.
        string strGoods=string.Empty;
        switch (noticeType)
        {
            case NoticeType.Out:
                if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
                {
                    text.SetText("Are you sure you want to quit the game?");
                }
                else
		        {
                    text.SetText("是否退出？");
                }
                text.board.fontSize = 40;
                text.board.alignment = TextAnchor.MiddleCenter;
                yesBtn.gameObject.SetActive(true);
                noBtn.gameObject.SetActive(true);
                break;
            case NoticeType.NotEnough:
                if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
                {
                   
                    // Maps the item type to its display name. For example, GoodType.Diamond, which
                    // SEHRevivePanel passes, produces "Sorry,the diamonds are not enough."
                    switch (goodType)
                    {
                        case GoodType.Coin:
                            strGoods = "SEER beans";
                            break;
                        case GoodType.Diamond:
                            strGoods = "diamonds";
                            break;
                        case GoodType.Magnet:
                            strGoods = "shards of magnet";
                            break;
                        case GoodType.DoublePoint:
                            strGoods = "shards of double integral";
                            break;
                        case GoodType.Super:
                            strGoods = "shards of shield";
                            break;
                        case GoodType.DoubleCoin:
                            strGoods = "shards of double SEER beans";
                             break;
                        default:
                            break;
                    }
                    text.SetText("Sorry,the " + strGoods + " are not enough.");
                }
                else
                {
                    // The Chinese branch looks up the same item names and appends a fixed suffix
                    // that points the player to the shop.
                    switch (goodType)
                    {
                        case GoodType.Coin:
                            strGoods = "赛尔豆";
                            break;
                        case GoodType.Diamond:
                            strGoods = "钻石";
                            break;
                        case GoodType.Magnet:
                            strGoods = "磁铁碎片";
                            break;
                        case GoodType.DoublePoint:
                            strGoods = "双倍积分碎片";
                            break;
                        case GoodType.Super:
                            strGoods = "护盾碎片";
                            break;
                        case GoodType.DoubleCoin:
                            strGoods = "双倍金币碎片";
                            break;
                        default:
                            break;
                    }
                    text.SetText(strGoods + "不足，请去商城购买");
                }
                // Every case except Multiply uses font size 40 with centred alignment.
                text.board.fontSize = 40;
                text.board.alignment = TextAnchor.MiddleCenter;
                okBtn.gameObject.SetActive(true);
                break;
            // This case has no English branch, so the same text appears whatever LanguageSelect
            // returns.
            case NoticeType.Purchase:
                text.SetText("确定购买？");
                text.board.fontSize = 40;
                text.board.alignment = TextAnchor.MiddleCenter;
                yesBtn.gameObject.SetActive(true);
                noBtn.gameObject.SetActive(true);
                break;
            case NoticeType.SignedIn:
                if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
                {
                    text.SetText("You signed in today.");
                }
                else
		        {
                    text.SetText("今天已签到");
                }
                text.board.fontSize = 40;
                text.board.alignment = TextAnchor.MiddleCenter;
                okBtn.gameObject.SetActive(true);
                break;
            case NoticeType.Multiply:
                // This long multi-line explanation uses a smaller font of 34 and top-left
                // alignment, so the lines start at the top of the box instead of being centred.
                text.SetText("积分翻倍器说明：\n1.每跑过1米获得1分，再乘以翻倍器的倍数，就是你的最终积分\n2.购买罗杰船长、贾斯汀站长，一次性升级翻倍器25级\n3.还可以给阿铁打、卡露露充能来升级哦，每充能4%，翻倍器升1级");
                text.board.fontSize =34;
                text.board.alignment = TextAnchor.UpperLeft;
                okBtn.gameObject.SetActive(true);
                break;
            case NoticeType.WeChatGetGift:
                text.SetText("获取道具:护盾x20,磁铁x30,冲刺x25,金币x22000,钻石x60,体力x20");
                text.board.fontSize = 40;
                text.board.alignment = TextAnchor.MiddleCenter;
                okBtn.gameObject.SetActive(true);
                break;
            case NoticeType.WeChatGetAgain:
                text.SetText("您已经领取过礼包");
                text.board.fontSize = 40;
                text.board.alignment = TextAnchor.MiddleCenter;
                okBtn.gameObject.SetActive(true);
                break;
            // Confirm is the only case that displays the caller's own text, so it is the one use
            // of the text field in GetNoticeInfo.
            case NoticeType.Confirm:
                text.SetText(noticeText);
                text.board.fontSize = 40;
                text.board.alignment = TextAnchor.MiddleCenter;
                okBtn.gameObject.SetActive(true);
                break;
            // Only the ok button is shown here, so OnTipConfirm is the only callback that can fire
            // from this notice.
            case NoticeType.ADT:
                text.SetText("广告测试");
                text.board.fontSize = 40;
                text.board.alignment = TextAnchor.MiddleCenter;
                okBtn.gameObject.SetActive(true);
                break;

        }
    }
}

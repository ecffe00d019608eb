/*
 * Shows the goods a player has just received, in up to three item slots or one role picture, and
 * credits each of them to SEHPlayerData as it is drawn. OnCreate caches the child elements and
 * builds two parallel three-slot lists of images and count labels. SetStateData then fills and
 * lays out those slots from a GetShopGoodInfo. While the panel is open during gameplay it keeps
 * the game paused. Confirming hides it, runs the info's delegate and refreshes the money display
 * on SEHShopPanel.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class SEHGetPanel : UIBoxBase
{
    UIButton yesBtn;
    Transform role;
    private GetShopGoodInfo m_GetShopGoodInfo;
    Transform item;
    UIImage role1;
    UIImage role1Text;
    UIImage item1;
    UIImage item2;
    UIImage item3;
    UIText itemText1;
    UIText itemText2;
    UIText itemText3;
    /// <summary>
    /// Slot images and their count labels share an index, so slot n is always mLisItem[n] paired
    /// with mLisItemText[n].
    /// </summary>
    List<UIImage> mLisItem = new List<UIImage>();
    List<UIText> mLisItemText = new List<UIText>();
    UIImage title;
    /// <summary>
    /// Callback taken from the GetShopGoodInfo in SetStateData and run once the player confirms.
    /// </summary>
    private GetShopGoodInfo.GoodDelegate mGoodDelegate;
    protected override void OnCreate()
    {
        base.OnCreate();
        yesBtn = GetElement<UIButton>("Panel/ButtonYes");
        yesBtn.OnBindEventClick(ButtonClick);
        role = transform.Find("Panel/Role");
        item = transform.Find("Panel/Item");
        item1 = GetElement<UIImage>("Panel/Item/1");
        item2 = GetElement<UIImage>("Panel/Item/2");
        item3 = GetElement<UIImage>("Panel/Item/3");
        itemText1 = GetElement<UIText>("Panel/Item/1/GameObject");
        itemText2 = GetElement<UIText>("Panel/Item/2/GameObject");
        itemText3 = GetElement<UIText>("Panel/Item/3/GameObject");
        role1 = GetElement<UIImage>("Panel/Role/1");
        role1Text = GetElement<UIImage>("Panel/Role/1/GameObject");
        title = GetElement<UIImage>("Panel/Title/GameObject");

        mLisItem.Add(item1);
        mLisItem.Add(item2);
        mLisItem.Add(item3);
        mLisItemText.Add(itemText1);
        mLisItemText.Add(itemText2);
        mLisItemText.Add(itemText3);
        // Sprite swapping must come after the lookups above, because it writes to yesBtn and
        // title.
        VersionChange();
    }
    private void VersionChange()
    {
        string path = "Image/SEHGetPanel/";
        // The "_us" sprites load only when LanguageSelect returns 1; for any other value the
        // prefab's own sprites stay.
        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
        {
            yesBtn.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "hdjm_12_us"));
            title.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "hdjm_11_us"));
        }
    }
    protected override void OnShow()
    {
        base.OnShow();
        // Pauses only in the GSGame state; the null check covers showing the panel before any game
        // state exists.
        if (GameStateManager.Instance.pCurrentGS != null)
        {
            if (GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSGame)
            {
                TimeManager.Instance.GamePause();
            }
        }
    }
    protected override void OnHide()
    {
        base.OnHide();
        if (GameStateManager.Instance.pCurrentGS != null)
        {
            if (GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSGame)
            {
                if (GameStateManager.Instance.pCurrentGS != null)
                {
                    // While SEHGiftPanel is still shown, the pause is left in place for it, so the
                    // game does not resume behind that panel.
                    SEHGiftPanel gift = GameStateManager.Instance.pCurrentGS.GetUIPage<SEHGiftPanel>();
                    if (gift && gift.pIsShow)
                    {
                        return;
                    }
                }
                TimeManager.Instance.GameResume();
            }
        }
    }

    void ButtonClick(GameObject _obj)
    {
        if (_obj == yesBtn.gameObject)
        {
            // Hiding first lets OnHide settle the resume decision before the delegate runs.
            Hide();
            if (mGoodDelegate != null)
            {
                mGoodDelegate();
            }
            if (GameStateManager.Instance.pCurrentGS != null)
            {
                SEHShopPanel shopPanel = GameStateManager.Instance.pCurrentGS.GetUIPage<SEHShopPanel>();
                if (null != shopPanel)
                {
                    shopPanel.UpdateMoney();
                }
            }

        }
    }

    public override void SetStateData(object data, UIBoxBase prePanel = null)
    {
        // Anything that is not a GetShopGoodInfo, null included, leaves the panel unchanged.
        m_GetShopGoodInfo = data as GetShopGoodInfo;
        if (m_GetShopGoodInfo == null)
        {
            return;
        }
        Dictionary<int, int> dic = m_GetShopGoodInfo.goodDictionary;
        mGoodDelegate = m_GetShopGoodInfo.goodDelegate;

        int changeIndex = 0;
        // All three slots start hidden and each dictionary entry re-enables its own slot, so
        // unused slots stay off.
        for (int i = 0; i < 3; i++)
        {
            mLisItem[i].gameObject.SetActive(false);
        }
        // Entries are taken in dictionary order, and changeIndex counts them from 1, so the nth
        // entry lands in slot n-1.
        foreach (var goodInfo in dic)
        {
            changeIndex += 1;
            // The item/role container toggle runs for every entry, so when keys are mixed, the
            // last entry decides which container stays visible.
            if (goodInfo.Key > 0 && goodInfo.Key <= 8)
            {
                item.gameObject.SetActive(true);
                role.gameObject.SetActive(false);
            }
            else
            {
                item.gameObject.SetActive(false);
                role.gameObject.SetActive(true);
            }
            if (goodInfo.Key < 9)
            {
                // Keys below 9 load Path + "sebc_" + key; for example, key 3 loads Path +
                // "sebc_3". Only DoublePoint has an "_us" variant.
                if (goodInfo.Key == (int)GoodType.DoublePoint && SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
                {
                    mLisItem[changeIndex - 1].SetSprit(ObjectLoader.GetSpriteBySpriteHolder(m_GetShopGoodInfo.Path + "sebc_" + goodInfo.Key + "_us"));
                }
                else
                {
                    mLisItem[changeIndex - 1].SetSprit(ObjectLoader.GetSpriteBySpriteHolder(m_GetShopGoodInfo.Path + "sebc_" + goodInfo.Key));
                }

                mLisItemText[changeIndex - 1].SetText(goodInfo.Value.ToString());
            }

            else if (goodInfo.Key == (int)GoodType.Role1)
            {
                role1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(m_GetShopGoodInfo.Path + "sebc_9"));
                string path = "Image/SEHGetPanel/";
                if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
                {
                    role1Text.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "hdjm_1_us"));
                }
                else
                {
                    role1Text.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(m_GetShopGoodInfo.Path + "hdjm_1"));
                }

            }

            else if (goodInfo.Key == (int)GoodType.Role2)
            {

                role1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(m_GetShopGoodInfo.Path + "sebc_10"));
                string path = "Image/SEHGetPanel/";
                if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
                {
                    role1Text.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "hdjm_2_us"));
                }
                else
                {
                    role1Text.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(m_GetShopGoodInfo.Path + "hdjm_2"));
                }

            }
            // Every entry, whether item or role, is credited here, so calling SetStateData twice
            // with the same info grants the goods twice.
            SEHPlayerData.Instance.getGood((GoodType)goodInfo.Key, goodInfo.Value);
            mLisItem[changeIndex - 1].gameObject.SetActive(true);

        }
        // Centres the shown slots: one slot at x 0, two at -100 and 100, three at -125, 0 and 125.
        // For example, entries {2:10, 5:1} fill slots 0 and 1, labelled "10" and "1", at -100 and
        // 100. An empty dictionary leaves changeIndex at 0, which hits the default case and only
        // logs.
        switch (changeIndex)
        {
            case 1:
                mLisItem[0].transform.localPosition = new Vector3(0, 0, 0);
                break;
            case 2:
                mLisItem[0].transform.localPosition = new Vector3(-100, 0, 0);
                mLisItem[1].transform.localPosition = new Vector3(100, 0, 0);
                break;
            case 3:
                mLisItem[0].transform.localPosition = new Vector3(-125, 0, 0);
                mLisItem[1].transform.localPosition = new Vector3(0, 0, 0);
                mLisItem[2].transform.localPosition = new Vector3(125, 0, 0);
                break;
            default:
                Debug.LogError("SEHShopItemData is error");
                break;

        }
    }
}

/*
 * Shows a 30-day sign-in grid built from SEHSigninData and grants one reward per sign-in. A click,
 * when signing in is allowed, advances pSignInDate, marks that day's cell, opens a reward panel
 * and saves the player. The reward for day 30 or later leads into SigninEffect, which plays an
 * effect, resets the count to 0 and rebuilds the grid. A 0.5 s Timer, ticked from Update, then
 * hides the effect and opens the gift list.
 */
using UnityEngine;
using System.Collections.Generic;

public class SEHSignInPanel : UIBoxBase
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    UIButton btnClose,btnSignIn;

    Transform itemTransform;
    GameObject effect;
    /// <summary>
    /// The timer is non-null only while the sign-in effect plays.
    /// </summary>
    Timer effectTimer;
    UIImage imageTitle;
    List<SEHSigninItem> listItem = new List<SEHSigninItem>();

    protected override void OnCreate()
    {
        base.OnCreate();
        btnClose = GetElement<UIButton>("Panel/Close");
        btnClose.pDefaultAudio = EAudio_UIBtn.Button2;
        btnClose.OnBindEventClick(ButtonClick);
        btnSignIn = GetElement<UIButton>("Panel/SignInBtn");
        btnSignIn.OnBindEventClick(ButtonClick);
        itemTransform = transform.Find("Panel/Item");
        effect = transform.Find("Panel/UI_20006").gameObject;
        imageTitle = GetElement<UIImage>("Panel/Title");
        InitSignin();

        VersionChange();
    }

    void VersionChange()
    {
        string path = "Image/SEHSignInPanel/";
        // When LanguageSelect returns 1, the title and the sign-in button switch to their _us
        // sprites, and the title is resized to its native size.
        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect()==1)
        {
            imageTitle.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path+"qdjm_9_us"));
            imageTitle.image.SetNativeSize();

            btnSignIn.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "qdjm_7_us"));
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    void Update()
    {
        if (effectTimer != null)
        {
            effectTimer.Update(Time.deltaTime);
        }
    }

    void ButtonClick(GameObject _obj)
    {
        if (_obj == btnClose.gameObject)
        {
            Hide();
        }
        else if (_obj == btnSignIn.gameObject)
        {
            // While pIsSignIn is true, a click only shows a notice. Otherwise the day is
            // incremented first, so the cell found by name and the config reward both use the new
            // day; for example, day 4 becomes cell and reward 5.
            if (!SEHPlayerData.Instance.pIsSignIn)
            {
                SEHPlayerData.Instance.pSignInDate++;
                itemTransform.Find(SEHPlayerData.Instance.pSignInDate.ToString()).Find("GameObject4").gameObject.SetActive(true);
                SignIn(SEHPlayerData.Instance.pSignInDate);
                SEHPlayerData.Instance.pIsSignIn = true;
                SEHPlayerData.Instance.Save();
            }
            else
            {
                ShowNoticePanel show = new ShowNoticePanel();
                show.Init(NoticeType.SignedIn, null, null, GoodType.Null,string.Empty);
            }

        }
    }

    /// <summary>
    /// 每日签到
    /// </summary>
    void SignIn(int _date)
    {
        Dictionary<int, int> typeDic = new Dictionary<int, int>();
        SEHSigninData signinData = ConfigDataT<SEHSigninData>.dataMap[_date];
        typeDic.Add(signinData.signinType, signinData.signinItem);
        ShowSEHGetPanel show = new ShowSEHGetPanel();
        // From day 30 on, the reward panel's callback is SigninEffect instead of ShowGift.
        if (SEHPlayerData.Instance.pSignInDate >= 30)
        {
            show.Init(typeDic, "Image/SEHBeCurrent/", SigninEffect);
            return;
        }
        show.Init(typeDic, "Image/SEHBeCurrent/", ShowGift);
    }

    /// <summary>
    /// 显示礼盒界面
    /// </summary>
    public void ShowGift()
    {
        List<int> giftList = new List<int>();
        giftList.Add(6);
        UIManager.Instance.GiftClickList(giftList, null ,0,true);
    }

    void SigninEffect()
    {
        effect.SetActive(true);
        effectTimer = new Timer(0.5f);
        effectTimer.SetCallback(EffectCallBack);
        // Resetting the count to 0 before InitSignin clears every day marker.
        SEHPlayerData.Instance.pSignInDate = 0;
        InitSignin();
        SEHPlayerData.Instance.Save();
    }

    void EffectCallBack(ParamTable pt)
    {
        effect.SetActive(false);
        // Setting the timer to null stops Update from ticking it.
        effectTimer.Destroy();
        effectTimer = null;

        ShowGift();
    }


    void InitSignin()
    {

        for (int i = 1; i <= 30; i++)
        {
            SEHSigninData signinData = ConfigDataT<SEHSigninData>.dataMap[i];

            SEHSigninItem item = GetElement<SEHSigninItem>("Panel/Item/" + i.ToString());
            SigninItem signinItem = (SigninItem)signinData.signinType;
            item.SetItem(signinItem, signinData.signinItem);
            listItem.Add(item);
            // Cell i is marked when pSignInDate >= i; for example, day 3 marks cells 1 to 3. The
            // children of Panel/Item must be in day order for GetChild(i - 1) to match day i, and
            // config days 1 to 30 must exist.
            if (SEHPlayerData.Instance.pSignInDate >= i)
            {
                itemTransform.GetChild(i - 1).Find("GameObject4").gameObject.SetActive(true);
            }
            else
            {
                itemTransform.GetChild(i - 1).Find("GameObject4").gameObject.SetActive(false);
            }
        }
    }
}

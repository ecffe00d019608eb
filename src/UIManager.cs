/*
 * Creates UI pages on demand from prefabs named after the page class, caches one page per type,
 * and parents every page under one UIRoot that survives scene loads. Pages report being shown or
 * hidden through OnPageShow and OnPageHide, which keep mNormalList ordered with the most recently
 * shown page last. The gift and tip helpers go through the same creation path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面管理：页面从 Prefabs/UI/SEH/&lt;类名&gt; 创建，挂在UIRoot下
/// </summary>
public class UIManager : SingletonNoMono<UIManager>
{
    private const string UI_PATH = "Prefabs/UI/SEH/";

    private GameObject mRoot;
    private Dictionary<Type, UIBoxBase> mPages = new Dictionary<Type, UIBoxBase>();
    private List<UIBoxBase> mNormalList = new List<UIBoxBase>();

    public List<UIBoxBase> pNormalList
    {
        get
        {
            // Pages destroyed elsewhere compare equal to null and are removed on every read.
            mNormalList.RemoveAll(page => page == null);
            return mNormalList;
        }
    }

    public GameObject pRoot
    {
        get
        {
            if (mRoot == null)
            {
                mRoot = new GameObject("UIRoot");
                // DontDestroyOnLoad keeps the root, and every page under it, across scene loads.
                GameObject.DontDestroyOnLoad(mRoot);
            }
            return mRoot;
        }
    }

    public T CreateAndGetUIPage<T>(object data = null, UIBoxBase prePanel = null) where T : UIBoxBase
    {
        // A cached page is reused. New data is still applied to it below.
        T page = GetUIPage<T>();
        if (page == null)
        {
            // For SEHRunningPanel the path is Prefabs/UI/SEH/SEHRunningPanel. When loading fails,
            // null is returned and nothing is cached.
            ResGameObject res = ObjectLoader.LoadGameObject(UI_PATH + typeof(T).Name, false);
            if (res == null)
            {
                return null;
            }
            GameObject go = GameObject.Instantiate(res.pPrefab);
            res.Destroy();
            go.name = typeof(T).Name;
            // Passing false keeps the prefab's local layout instead of its world position.
            go.transform.SetParent(pRoot.transform, false);
            page = go.GetComponent<T>();
            // A prefab without the page component gets one added.
            if (page == null)
            {
                page = go.AddComponent<T>();
            }
            mPages[typeof(T)] = page;
            page.Create();
            // A page that is not shown after Create is deactivated, so new pages start hidden
            // unless Create shows them.
            if (!page.pIsShow)
            {
                go.SetActive(false);
            }
        }
        // With both arguments null, the page keeps whatever state data it had.
        if (data != null || prePanel != null)
        {
            page.SetStateData(data, prePanel);
        }
        return page;
    }

    public T GetUIPage<T>() where T : UIBoxBase
    {
        UIBoxBase page;
        // A destroyed page gives null, and the next CreateAndGetUIPage replaces its entry.
        if (mPages.TryGetValue(typeof(T), out page) && page != null)
        {
            return (T)page;
        }
        return null;
    }

    public void DestroyUIPage(Type type)
    {
        UIBoxBase page;
        if (mPages.TryGetValue(type, out page))
        {
            mPages.Remove(type);
            mNormalList.Remove(page);
            if (page != null)
            {
                GameObject.Destroy(page.gameObject);
            }
        }
    }

    public void OnPageShow(UIBoxBase page)
    {
        // Removing first moves an already listed page to the end instead of listing it twice.
        mNormalList.Remove(page);
        mNormalList.Add(page);
    }

    public void OnPageHide(UIBoxBase page)
    {
        mNormalList.Remove(page);
    }

    /// <summary>
    /// 弹出礼包
    /// </summary>
    public void GiftClick(int giftId, Action<bool> callback, int type = 0)
    {
        SEHGiftPanel panel = CreateAndGetUIPage<SEHGiftPanel>();
        if (panel != null)
        {
            panel.Setdata(giftId, callback);
            panel.Show();
        }
    }

    /// <summary>
    /// 依次弹出礼包列表
    /// </summary>
    public void GiftClickList(List<int> giftIds, Action<bool> callback = null, int type = 0, bool flag = false)
    {
        SEHGiftPanel panel = CreateAndGetUIPage<SEHGiftPanel>();
        if (panel != null)
        {
            // The list is copied, so later changes to the caller's list do not reach the panel.
            panel.Setdata(new List<int>(giftIds), callback);
            panel.Show();
        }
    }

    /// <summary>
    /// 提示框
    /// </summary>
    public void ShowTip(GetNoticeInfo.VoidDelegate confirm, GetNoticeInfo.VoidDelegate cancel, NoticeType type, string text)
    {
        new UIShowNoticePanel().Init(type, confirm, cancel, GoodType.Null, text);
    }
}

/*
 * Wraps calls from Unity into the Android activity, an order-list Java class and an analytics Java
 * class. All of these are resolved once, in the constructor. Each query method calls a named Java
 * method inside try/catch and falls back to a local default when the call throws, for example off
 * Android or when a Java object is null. Many flags are then overridden by the local
 * PublishMentGame, BTOffice and LanguageSelect values, which act as build switches.
 * ShowTip_Function also keeps a small state machine in SetBuyInfo_Use and PayButton_Click.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SystemCaller : SingletonNoMono<SystemCaller>
{
    // 计费点钩子用
    AndroidJavaClass mJavaClass = null;
    AndroidJavaObject mJavaObject = null;
    AndroidJavaClass mOrderListClass = null;
    AndroidJavaClass mUmengClass = null;
    AndroidJavaClass mADTClass = null;
    /// <summary>
    /// 计费点钩子  -1 没有调用计费点上控制  0 有钩子 1 屏蔽钩子
    /// </summary>
    public int SetBuyInfo_Use = 0;
    public bool PayButton_Click = false;
    public SystemCaller()
    {
        // The Java lookups run in order inside one try. If one throws, the fields before it stay
        // set and the later ones stay null, and every method that uses a null field falls back to
        // its default.
        try
        {
            mJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            mJavaObject = mJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            mOrderListClass = new AndroidJavaClass("com.Unity.Purchase.OrderItemMap");
            mUmengClass = new AndroidJavaClass("com.Funny.UMeng_SDK");
            mADTClass = new AndroidJavaClass("com.Funny.UMeng_SDK");
        }
        catch (System.Exception ex)
        {

        }
    }
    //控制办公室 1 办公室使用 -1
    //新春切换使用 -2 
    //母婴 -3
    // 在 -1 这种情况下只控制显示出手机  0  1 控制
    public int BTOffice()
    {
        // Returns a fixed 0. The checks below for "1 == BTOffice()" only take effect if this
        // method is changed to return 1.
        int isBTOffice = 0;
        return isBTOffice;
    }
    /// <summary>
    /// 语言选择
    /// </summary>
    /// <returns>0 简体中文 1 英文 -1 没有调用</returns>
    public int LanguageSelect()
    {
        int temp = 0;
        return temp;
    }
    /// <summary>
    /// 官网 -1 
    /// </summary>
    /// <returns></returns>
    public int V_Image_Function()
    {
        //  0 为简体中文 跳转官网
        //  1 为英文 跳转动画视频
        //  -1 表示没有调用
        int temp = 0;
        try
        {
            // Returns 0 when the activity call fails, so the default matches the value documented
            // for Simplified Chinese.
            temp = mJavaObject.Call<int>("V_Image");
        }
        catch (System.Exception ex)
        {
        }
        return temp;
    }
    /// <summary>
    /// 游戏调试通道控制 -1 没有调用 1 开 0 关
    /// </summary>
    /// <returns></returns>
    public int GameDebug()
    {
        int GameDebugTemp = 0;
        return GameDebugTemp;
    }
    /// <summary>
    /// 商店功能调试
    /// </summary>
    /// <returns>0 关 1 开 -1 没有调用</returns>
    public int FunctionDebug()
    {
        int funcDebugTemp = 0;
        return funcDebugTemp;
    }
    /// <summary>
    /// 是否正式发布 -1 没有调用 1 正式 0 测试
    /// </summary>
    /// <returns></returns>
    public int PublishMentGame()
    {
        // Fixed at 1 (release). Callers force their flags to test-build values only when this
        // returns 0.
        int publishTemp = 1;
        return publishTemp;
    }
    public void SetupOrderList(int orderType, string orderName, string desc, string orderNum, long prices)
    {
        try
        {
            // Silently does nothing when the order-list Java class could not be resolved, so
            // PurchaseManager's table still loads off device.
            if (null != mOrderListClass)
            {
                mOrderListClass.CallStatic("SetOrderUnit", orderType, orderName, desc, orderNum, prices);
            }
        }
        catch (Exception ex)
        {
        }
    }
    public void OrderItem(int action)
    {
        try
        {
            // The order request is fire-and-forget. The result comes back to
            // PurchaseManager.ProcessBill, not through this return.
            if (null != mJavaObject)
            {
                mJavaObject.Call("Order", action);
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// 购买支付钩子
    /// </summary>
    /// <returns></returns>
    public int Buy_Function()
    {
       int BuyTempData =1;
        try
        {
            BuyTempData = mJavaObject.Call<int>("Buy");
        }
        catch (System.Exception ex)
        {
        }
        // The test-build override runs after the native call, so a test build always reports 1
        // whatever the Java side returned.
        if (0 == this.PublishMentGame())
        {
            BuyTempData = 1;
        }
        return BuyTempData;
    }

    /// <summary>
    /// 显示计费点弹出窗旯控制（大图）
    /// </summary>
    /// <returns></returns>
    public int ShowTipHD_Function()
    {
        int isShowTipHD = 0;
        try
        {
            isShowTipHD= mJavaObject.Call<int>("ShowTipHD");
        }
        catch (System.Exception ex) 
        {
        }

        if (0 == this.PublishMentGame())
        {
            isShowTipHD = 0;
        }

        return isShowTipHD;
    }

    public int ScreenControl()
    {
        int screenC = 0;
        try
        {
            screenC = mJavaObject.Call<int>("ScreenControl");
        }
        catch (System.Exception ex)
        {
        }

        if (0 == this.PublishMentGame())
        {
            //游戏发布过程中的控制
            screenC = 0;
        }
        return screenC;
    }

    /// <summary>
    /// Sets the flag that ShowTip_Function reads when SetBuyInfo_Use is 1. That flag is consumed by
    /// ShowTip_Function, not by this method.
    /// </summary>
    public void PackageBuy_Click()
    {
        this.PayButton_Click = true;
    }
    /// <summary>
    /// 显示计费点弹出窗（小图）
    /// </summary>
    /// <returns></returns>
    public int ShowTip_Function()
    {
        int isShowTip = 1;
        try
        {
            isShowTip = mJavaObject.Call<int>("ShowTip");
        }
        catch (System.Exception ex)
        {

        }

        // The state machine only runs when the Java side returns 0. In state 0 the result stays 0.
        // In state 1, a pending PayButton_Click moves the state to 2, clears the click and returns
        // 1. In state 2 the result is always 1. For example, with state 1 and a click pending, the
        // first call returns 1 and every later call also returns 1.
        if (0 == isShowTip)
        {
            switch (this.SetBuyInfo_Use)
            {
                case 0:
                    break;
                case 1:
                    if (true == this.PayButton_Click)
                    {
                        this.SetBuyInfo_Use = 2;
                        this.PayButton_Click = false;
                        isShowTip = 1;
                    }
                    break;
                case 2:
                    isShowTip = 1;
                    break;
            }
        }

        // The test-build override is applied last, so it beats both the native value and the state
        // machine.
        if (0 == this.PublishMentGame())
        {
            isShowTip = 1;
        }

        return isShowTip;
    }

    /// <summary>
    /// 微信商店
    /// </summary>
    /// <returns></returns>
    public int WeixinShop_Function()
    {
        int onef = 0;
        try
        {
            onef = mJavaObject.Call<int>("showWeixinShop");
        }
        catch (System.Exception ex)
        {

        }

        if (0 == this.PublishMentGame())
        {
             //游戏发布过程中的控制
            onef = 0;
        }

        return onef;
    }

    public void StartLevel(string level)
    {
        try
        {
            // The analytics calls are fire-and-forget. A missing Java class only raises an
            // exception, which is swallowed.
            mUmengClass.CallStatic("StartLevel", level);
        }
        catch (Exception e)
        {
        }
    }

    public void FinishLevel(string level)
    {
        try
        {
            mUmengClass.CallStatic("FinishLevel", level);
        }
        catch (Exception e)
        {
        }
    }

    public void FailLevel(string level)
    {
        try
        {
            mUmengClass.CallStatic("FailLevel", level);
        }
        catch (Exception e)
        {
        }
    }

    public void PayMent(string money, int source)
    {
        try
        {
            // Both the amount string and the source code are passed through unchanged.
            // PurchaseManager sends the action number as the amount.
            mUmengClass.CallStatic("PayMent", money, source);
        }
        catch (Exception e)
        {
        }
    }

    public void OnEvent(string eventname, string key, string value)
    {
        try
        {
            mUmengClass.CallStatic("OnEvent", eventname, key, value);
        }
        catch (Exception e)
        {
        }
    }
    /// <summary>
    /// 投诉控制
    /// </summary>
    /// <returns></returns>
    public int TouShu_Ctl()
    {
        int touShuTemp = 0;
        try
        {
            touShuTemp = mJavaObject.Call<int>("TouShu");
        }
        catch (System.Exception ex)
        {
        }
        // The overrides run in sequence, so either a test build or BTOffice returning 1 forces the
        // complaint flag to 0.
        if (0 == this.PublishMentGame())
        {
            touShuTemp = 0;
        }
        if (1 == BTOffice())
        {
            touShuTemp = 0;
        }

        return touShuTemp;
    }
    /// <summary>
    /// 投诉接口手机
    /// </summary>
    public string TouShuPhoneNumber()
    {
        string pn = string.Empty;
        try
        {
            pn = mJavaObject.Call<string>("TouShuPhoneNumber");
        }
        catch (System.Exception ex)
        {
        }

        return pn;
    }
    /// <summary>
    /// 投诉接口QQ
    /// </summary>
    /// <returns></returns>
    public string TouShuQQNumber()
    {
        string qn = string.Empty;
        try
        {
            qn = mJavaObject.Call<string>("TouShuQQNumber");
        }
        catch (System.Exception ex)
        {
        }

        return qn;
    }
    /// <summary>
    /// 投诉接口QQ邮箱
    /// </summary>
    /// <returns></returns>
    public string TouShuQQEmail()
    {
        string qe = string.Empty;
        try
        {
            qe = mJavaObject.Call<string>("TouShuQQEmail");
        }
        catch (System.Exception ex)
        {
        }

        return qe;
    }
    /// <summary>
    /// 投诉手机界面调用
    /// </summary>
    public int TouShuPhoneUI_Show()
    {
        int n = 0;
        // The Java phone UI is only invoked when a phone number is available. Otherwise this
        // returns 0 without calling the activity.
        if (!this.TouShuPhoneNumber().Equals(string.Empty))
        {
            try
            {
                n = mJavaObject.Call<int>("TouShuPhoneUI");
            }
            catch (System.Exception ex)
            {
            }
        }
        return n;
    }
    /// <summary>
    /// 投诉QQ界面调用
    /// </summary>
    public int TouShuQQUI_Show()
    {
        int n = 0;
        // Same gating as the phone variant, using the QQ number from TouShuQQNumber.
        if (!this.TouShuQQNumber().Equals(string.Empty))
        {
            try
            {
                n = mJavaObject.Call<int>("TouShuQQUI");
            }
            catch (System.Exception ex)
            {
            }
        }
        return n;
    }

    /// <summary>
    /// 新手引导 钩子 
    /// -1   ==》新手引导不调用 和原来的引导效果一样
    /// 0    ==》第一次调用
    /// 1    ==》第二次调用
    /// </summary>
    /// <returns></returns>

    public int NewHand_Function()
    {
        int temp = 1;
        try
        {
            temp = mJavaObject.Call<int>("NewHand");
        }
        catch (System.Exception ex)
        {
        }
        return temp;
    }

    /// <summary>
    /// 限时 礼包控制 1 关闭 0开启 -1 无调用
    /// </summary>
    /// <returns></returns>
    public int LimitGift_Function()
    {
        int temp = 0;
        try
        {
            temp = mJavaObject.Call<int>("LimitTimeGift");
        }
        catch (System.Exception ex) { }
        return temp;
    }
    /// <summary>
    /// 更多游戏控制 1 关闭 0开启 -1 无调用
    /// </summary>
    /// <returns></returns>
    public int MoreGame_Function()
    {
        int temp = 0;
        try
        {
            temp = mJavaObject.Call<int>("MoreGame");
        }
        catch (System.Exception ex) { }
        return temp;
    }
    /// <summary>
    /// 更多游戏弹出控制 1 不弹出  0 弹出 -1 无调用
    /// </summary>
    /// <returns></returns>
    public int MoreGameStart_Function()
    {
        int temp = 1;
        try
        {
            temp = mJavaObject.Call<int>("MoreGameStart");
        }
        catch (System.Exception ex) { }
        return temp;
    }
    /// <summary>
    /// 是否第三方平台打开游戏控制 1测试 0 正式 -1 无调用
    /// </summary>
    /// <returns></returns>
    public int EAni_Function()
    {
        int temp = 0;
        try
        {
            temp = mJavaObject.Call<int>("EAni");
        }
        catch (System.Exception ex) { }
        return temp;
    }
    /// <summary>
    /// 首页活动和限时礼包的控制 
    /// </summary>
    /// <returns></returns>
    public int SEHMM_Function()
    {
        int temp = 0;
        try
        {
            temp = mJavaObject.Call<int>("SEHMM");
        }
        catch (System.Exception ex) { }
        // Makes this flag depend on LimitGift_Function. When that returns 0, including its
        // fallback when the Java call fails, SEHMM returns 1 regardless of the native value.
        if (0 == this.LimitGift_Function())
        {
            temp = 1;
        }
        return temp;
    }
    /// <summary>
    /// 渠道版本控制 
    /// 正式渠道只提供下载链接和游戏功能
    /// </summary>
    /// <returns></returns>
    public int ChannelVersion_Function()
    {
        int temp = 0;
        try
        {
            temp = mJavaObject.Call<int>("ChannelVersion");
        }
        catch (System.Exception ex) { }
        return temp;
    }
    /// <summary>
    /// 显示游戏信息
    /// </summary>
    /// <returns></returns>
    public string AboutInfo()
    {
        string str = "游戏名字：\n奔跑吧！赛尔号\n\n游戏版本：1.0.0";
        // The built-in text is only a fallback. A successful Java call replaces it, even if
        // LanguageSelect chose the English version.
        if (LanguageSelect() == 1) {
            str = "The game name:\nRunning SEER\n\nThe game version:1.0.0";
        }
        try
        {
            str = mJavaObject.Call<string>("AboutInfo");
        }
        catch (System.Exception ex) { }
        return str;
    }
    /// <summary>
    /// 海口的声明的控制
    /// </summary>
    /// <returns></returns>
    public string StateMent_Function()
    {
        string str = string.Empty;
        try
        {
            str = mJavaObject.Call<string>("StateMent");
        }
        catch (System.Exception ex) { }
        return str;
    }
    /// <summary>
    /// 相关出口控制
    /// </summary>
    /// <returns></returns>
    public int DropA_Function()
    {
        int Temp = 0;
        try
        {
            Temp = mJavaObject.Call<int>("DropA");
        }
        catch (System.Exception ex) { }

        // Three overrides apply in order: test build, BTOffice, then language. Any one of them
        // forces 0, so the native value survives only when all three pass.
        if (0 == this.PublishMentGame())
        {
            //游戏发布过程中的控制
            Temp = 0;
        }
        if (1 == BTOffice())
        {
            Temp = 0;
        }
        if (this.LanguageSelect() == 1)
        {
            Temp = 0;
        }
        return Temp;
    }


    public int DropB_Function()
    {
        // Defaults to 1 on failure, unlike DropA, and only the test-build and language overrides
        // apply here.
        int Temp = 1;
        try
        {
            Temp = mJavaObject.Call<int>("DropB");
        }
        catch (System.Exception ex) { }

        if (0 == this.PublishMentGame())
        {
            Temp = 0;
        }
        if (this.LanguageSelect() == 1)
        {
            Temp = 0;
        }
        return Temp;
    }

    public int DropC_Function()
    {
        int Temp = 1;
        try
        {
            Temp = mJavaObject.Call<int>("DropC");
        }
        catch (System.Exception ex) { }

        if (0 == this.PublishMentGame())
        {
            Temp = 0;
        }
        if (this.LanguageSelect() == 1)
        {
            Temp = 0;
        }
        return Temp;
    }
    /// <summary>
    /// Tilt Alphabet
    /// Twinkling Button
    /// Glowing
    /// Rotation_Compass 
    /// 闪烁文字
    /// </summary>
    /// <returns></returns>
    public int DropD_Function()
    {
        int Temp = 0;
        return Temp;
    }
    public int DropE_Function()
    {
        int Temp = 1;
        try
        {
            // Reads the Java method "DropD" and applies the test-build, BTOffice and language
            // overrides.
            Temp = mJavaObject.Call<int>("DropD");
        }
        catch (System.Exception ex) { }

        if (0 == this.PublishMentGame())
        {
            Temp = 0;
        }
        if (1 == BTOffice())
        {
            Temp = 0;
        }
        if (this.LanguageSelect() == 1)
        {
            Temp = 0;
        }
        return Temp;
    }

    /// <summary>
    /// Defaults to 1 and is cleared only by the test-build or BTOffice override. The language
    /// setting is not checked.
    /// </summary>
    public int DropFree_Function()
    {
        int Temp = 1;
        try
        {
            Temp = mJavaObject.Call<int>("DropFree");
        }
        catch (System.Exception ex) { }

        if (0 == this.PublishMentGame())
        {
            Temp = 0;
        }
        if (1 == BTOffice())
        {
            Temp = 0;
        }
        return Temp;
    }

    public int DropExit_Function()
    {
        int Temp = 1;
        try
        {
            Temp = mJavaObject.Call<int>("DropExit");
        }
        catch (System.Exception ex) { }

        if (0 == this.PublishMentGame())
        {
            Temp = 0;
        }
        if (1 == BTOffice())
        {
            Temp = 0;
        }
        return Temp;
    }

    /// <summary>
    /// 游戏活动
    /// </summary>
    /// <returns></returns>
    public int GameAct_Function()
    {
        int temp = 0;
        try
        {
            temp = mJavaObject.Call<int>("GameAct");
        }
        catch (System.Exception ex) { }

        if (0 == this.PublishMentGame())
        {
            temp = 0;
        }
        if (1 == BTOffice())
        {
            temp = 0;
        }

        return temp;
    }

    /// <summary>
    /// 游戏活动 控制活动图标显示的时机  0 权限控制   1 曝光控制
    /// </summary>
    /// <returns></returns>
    public int GameActStart_Function()
    {
        int temp = 1;
        try
        {
            temp = mJavaObject.Call<int>("GameActStart");
        }
        catch (System.Exception ex) { }

        return temp;
    }
    /// <summary>
    /// fingerCtl
    /// </summary>
    /// <returns></returns>
    public int FingerCtl_Function()
    {
        int temp = 1;
        try
        {
            temp = mJavaObject.Call<int>("Finger");
        }
        catch (System.Exception ex) { }

        return temp;
    }

    /// <summary>
    ///  游戏内部活动屏蔽
    /// </summary>
    /// <returns></returns>
    public int GameInSideAct_Function()
    {
        int temp = 1;
        try
        {
            temp = mJavaObject.Call<int>("GameInSideAct");
        }
        catch (System.Exception ex) { }
        if (0 == this.PublishMentGame())
        {
            temp = 0;
        }

        return temp;
    }
    /// <summary>
    /// 用于积分墙的延迟展现
    /// </summary>
    /// <returns></returns>
    public float PackageDelayTime()
    {
        float delayTime = 1.5f;
        try
        {
            // Falls back to 1.5 when the Java call fails.
            delayTime = mJavaObject.Call<float>("PackageDelayTime");
        }
        catch (System.Exception ex) { }
        return delayTime;
    }
    /// <summary>
    /// 用于礼包部分的优化效果
    /// </summary>
    /// <returns></returns>
    public int PackageType()
    {
        int temp = 0;
        try
        {
            temp = mJavaObject.Call<int>("PackageType");
        }
        catch (System.Exception ex) { }
        if (0 == this.PublishMentGame())
        {
            temp = 0;
        }
        return temp;
    }

    /// <summary>
    ///用于 退出游戏 操作 离天绝地的事项清除
    /// </summary>
    /// <returns></returns>
    public int PaymentCancel_Function()
    {
        int temp = 1;
        try
        {
            temp = mJavaObject.Call<int>("PaymentForCancel");
        }
        catch (System.Exception ex) { }
        return temp;
    }

    /// <summary>
    /// 用于 退出游戏 操作进行退出控制 -1 ==》使用退出时弹出界面 0 不调用 1 直接退出游戏 
    /// </summary>
    /// <returns></returns>
    public int QuitGameCtr()
    {
        int quitCtr = 0;
        try
        {
            quitCtr = mJavaObject.Call<int>("QuitGameCtr");
        }
        catch (System.Exception ex) { }
        return quitCtr;
    }
    /// <summary>
    /// 用于实现退出操作的调用
    /// </summary>
    public void QuitGame()
    {
        // Delegates to ShowQuitPanel, which currently has an empty body.
        ShowQuitPanel();
    }

    /// <summary>
    /// 退出确认面板
    /// </summary>
    private void ShowQuitPanel()
    {
    }
    /// <summary>
    /// 用于 以 android 方式关闭游戏
    /// </summary>
    /// <param name="tp"></param>
    public void UnityExit(CJTipsPanel tp)
    {
        // Only sets the cancel handler before showing the panel. Confirm handling is left to
        // whatever the panel already has.
        tp.OnTipCancel = this.OnQuitCancle;
        tp.Show();
    }
    /// <summary>
    /// 用于 android 提示退出
    /// </summary>
    public void AndroidExit()
    {
        try
        {
            mJavaObject.Call("QuitGame");
        }
        catch (System.Exception ex) { }
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    /// <param name="go"></param>
    private void OnQuitConfirm(GameObject go)
    {
        //请使用unity 自动对方式进行退出
        Application.Quit();
    }
    /// <summary>
    /// 游戏内部控制
    /// </summary>
    /// <param name="go"></param>
    private void OnGameInsideQuitConfirm(GameObject go)
    {
        // Resumes time before switching to the main state, so the new state does not start paused.
        TimeManager.Instance.GameResume();
        GameStateManager.Instance.ChangeGS<GSMain>();
    }
    /// <summary>
    /// 退出提示取消
    /// </summary>
    /// <param name="go"></param>
    private void OnQuitCancle(GameObject go)
    {
        // Skips resuming when the loaded level is "GameScreen", leaving time as it was in that
        // scene.
        if (Application.loadedLevelName != "GameScreen")
        {
            TimeManager.Instance.GameResume();
        }
    }

    #region 微信

    /// <summary>
    /// 显示
    /// </summary>
    /// <returns></returns>
    public int GetWeChat()
    {
        int temp = 0;
        try
        {
            Debug.LogError("SystemCaller GetWeChat");
            temp = mJavaObject.Call<int>("GetWeChat");
        }
        catch (System.Exception ex)
        {
        }
        return temp;
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <returns></returns>
    public int ShowAndroidTip()
    {
        int temp = 0;
        try
        {
            Debug.LogError("SystemCaller ShowAndroidTip");
            temp = mJavaObject.Call<int>("ShowAndroidTip");
        }
        catch (System.Exception ex)
        {
        }
        return temp;
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <returns></returns>
    public int PhoneBasicInformation()
    {
        int temp = 0;
        try
        {
            // The Java method is called without reading a result, so this always returns 0.
            mJavaObject.Call("PhoneBasicInformation");
        }
        catch (System.Exception ex) { }
        return temp;
    }

    /// <summary>
    /// ChangeADUrl
    /// </summary>
    /// <returns></returns>
    public int ChageADUrl()
    {
        int temp = 0;
        try
        {
            mJavaObject.Call("ChageADUrl");
        }
        catch (System.Exception ex)
        {
        }
        return temp;
    }


    /// <summary>
    /// Defaults to 0 when the Java call fails. The test-build and language overrides then force it
    /// to 0.
    /// </summary>
    public int OfficialAccount_Control()
    {
        int temp = 0;
        try
        {
            Debug.LogError("SystemCaller Official Account Control");
            temp = mJavaObject.Call<int>("OfficialAccount_Control");
        }
        catch (System.Exception ex)
        {
        }
        if (0 == this.PublishMentGame())
        {
            //游戏发布过程中的控制  测试版发布
            temp = 0;
        }
        if (this.LanguageSelect() == 1)
        {
            temp = 0;
        }
        return temp;
    }

    /// <summary>
    /// 在vip1以下有无赠送的控制
    /// </summary>
    /// <returns></returns>
    public int ShopNotGiving()
    {
        // Passes the Java value through with no build overrides, and returns 0 on failure.
        int temp = 0;
        try
        {
            temp = mJavaObject.Call<int>("ShopNotGiving");
        }
        catch (System.Exception ex)
        {
        }
        return temp;
    }

    /// <summary>
    /// MM支付认证的控制
    /// </summary>
    /// <returns></returns>
    public int MMCertificationCtl()
    {
        int temp = 0;
        try
        {
            temp = mJavaObject.Call<int>("MMCertificationCtl");
        }
        catch (System.Exception ex)
        {
        }
        return temp;
    }
    public int MMCertificationClick()
    {
        int temp = 0;
        try
        {
            temp = mJavaObject.Call<int>("MMCertificationClick");
        }
        catch (System.Exception ex)
        {
        }
        return temp;
    }

    /// <summary>
    /// Same pattern as OfficialAccount_Control: the native value, defaulting to 0, is cleared by
    /// the test-build or language override.
    /// </summary>
    public int ADT_Control()
    {
        int temp = 0;
        try
        {
            temp = mJavaObject.Call<int>("ADT_Control");
        }
        catch (System.Exception ex)
        {
        }
        if (0 == this.PublishMentGame())
        {
            temp = 0;
        }
        if (this.LanguageSelect() == 1)
        {
            temp = 0;
        }
        return temp;
    }


    #endregion
}

/*
 * Bridges in-app purchases between game code and the native billing layer. At construction it
 * loads the payment config table, registers each entry with the native side, and keys the entries
 * by order code. OrderItem looks up the code for a numeric action, records a pending order and
 * asks SystemCaller to start payment. The native reply comes back as a bill string through
 * ProcessBill. That bill is queued, checked against the recorded orders, and reported to every
 * registered IPurchase listener as success or failure. Listener removal is deferred while a
 * notification loop runs, so the loop's indices stay valid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 支付的控制
/// </summary>
public class PurchaseManager : SystemBase
{
    #region

    /// <summary>
    /// Guards the lazy creation in Instance, so two threads asking at once still end up with one
    /// PurchaseManager.
    /// </summary>
    private static object mLock = new object();

    private static PurchaseManager mInstance = null;

    /// <summary>
    /// Created on first access. Creating it also runs LoadTable, so the payment config must already
    /// be loaded when this getter is first read.
    /// </summary>
    public static PurchaseManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new PurchaseManager();
                }
                return mInstance;
            }
        }
    }

    /// <summary>
    /// Builds the code table immediately. Any order lookup made later depends on mDictIAPCode
    /// having been filled here.
    /// </summary>
    public PurchaseManager()
    {
        LoadTable();
    }

    #endregion

    #region

    //交易的间隙
    private const float TRADE_BETWEEN_TIME = 15f;

    /// <summary>
    /// True between BeginNotify and EndNotify. While it is set, UnRegisterNotify queues listeners
    /// in mPendingDelList instead of removing them from mNotifyList.
    /// </summary>
    private bool mLockNotify = false;

    private List<IPurchase> mNotifyList = new List<IPurchase>();

    private List<IPurchase> mPendingDelList = new List<IPurchase>();

    /// <summary>
    /// Keyed by each entry's order code (OrderInfo). The unit's mAction holds the config key, which
    /// is the numeric action passed to OrderItem and to the native side.
    /// </summary>
    private Dictionary<string, IAPCodeUnit> mDictIAPCode = new Dictionary<string, IAPCodeUnit>();

    //收到的账单
    private List<IAPPair> mListIAPResult = new List<IAPPair>();

    //发出去的账单
    private List<IAPOrderCode> mListTargetIAPCode = new List<IAPOrderCode>();

    private uint mPurchaseMoney;

    private float mLastProcessBillTime = 0;

    //是否可以交易
    private bool mCanTrade = true;

    //返回的cg对象
    private UICommunicator mCommunicator = null;

    /// <summary>
    /// Creates a persistent UICommunicator object that survives scene loads, because
    /// DontDestroyOnLoad is applied to it.
    /// </summary>
    protected override void OnSystemInit()
    {
        base.OnSystemInit();
        GameObject go = new GameObject("UICommunicator");
        go.AddComponent<UICommunicator>();
        GameObject.DontDestroyOnLoad(go);
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        if (null != mCommunicator)
            GameObject.DestroyImmediate(mCommunicator.gameObject);
        mCommunicator = null;
    }

    /// <summary>
    /// Removes only the first entry that has this code and is marked ordered. Entries with the same
    /// code that are not yet ordered are kept.
    /// </summary>
    private void ClearCode(string code)
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered == true)
            {
                mListTargetIAPCode.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Flips the first entry with this code whose state differs from orderState. If every matching
    /// entry already has that state, nothing changes.
    /// </summary>
    private void UpdateCodeState(string code, bool orderState)
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered != orderState)
            {
                mListTargetIAPCode[i].mOrdered = orderState;
                break;
            }
        }
    }

    private bool IsOrderedCode(string code)
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when at least one recorded order is still marked not ordered. An empty list returns
    /// false.
    /// </summary>
    private bool IsVaildCode()
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mOrdered == false)
            {
                return true;
            }
        }

        return false;
    }

    // 得到未下单的Code除掉
    private IAPOrderCode GetNotOrder()
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mOrdered == false)
            {
                // The entry is copied before RemoveAt, so the caller gets its own object after the
                // list drops the original.
                IAPOrderCode temp = new IAPOrderCode(mListTargetIAPCode[i]);
                mListTargetIAPCode.RemoveAt(i);
                return temp;
            }
        }

        return null;
    }

    public void RegisterNotify(IPurchase notify)
    {
        if (false == mNotifyList.Contains(notify))
        {
            mNotifyList.Add(notify);
        }
    }

    /// <summary>
    /// Called from inside a listener callback, a direct Remove would shift mNotifyList under the
    /// notify loop and skip the next listener. The removal is therefore queued and applied in
    /// EndNotify.
    /// </summary>
    public void UnRegisterNotify(IPurchase notify)
    {
        if (false == mLockNotify)
        {
            if (mNotifyList.Contains(notify))
                mNotifyList.Remove(notify);
        }
        else
        {
            if (false == mPendingDelList.Contains(notify))
                mPendingDelList.Add(notify);
        }
    }

    public IAPCodeUnit GetIAPUnit(int val)
    {
        return GetIAPUnit(GetOrderCode(val));
    }

    public IAPCodeUnit GetIAPUnit(string key)
    {
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key];
        }

        return null;
    }

    // 得到订单号
    public string GetOrderCode(int val)
    {
        // Linear scan that returns the first order code whose unit has mAction equal to val. When
        // no unit matches it returns string.Empty, which OrderItem(string, int) treats as "nothing
        // to order".
        foreach (string key in mDictIAPCode.Keys)
        {
            if (mDictIAPCode[key] != null && mDictIAPCode[key].mAction == val)
            {
                return key;
            }
        }

        return string.Empty;
    }

    private int GetAction(string key)
    {
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key].mAction;
        }

        return 0;
    }

    //订单单元
    private IAPCodeUnit GetIAPCode(string key)
    {
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key];
        }

        return null;
    }

    #endregion

    #region

    // 下单
    public void OrderItem(int val)
    {

        // m_payIn blocks a second purchase while one is in flight. It is set to true before
        // ordering and reset to false on the early-exit paths of OrderItem(string, int).
        if (!UICommunicator.instance.m_payIn)
        {

            SingletonNoMono<SystemCaller>.Instance.OnEvent("purchase", val.ToString(), "1");
            UICommunicator.instance.SetPayIn(true);
            OrderItem(GetOrderCode(val), val);
        }

    }

    private bool m_paySucceeded = false;
    public bool PaySucceeded
    {
        get
        {
            return m_paySucceeded;
        }
    }
    public void OrderItem(string code, int val)
    {
        // Cleared at the start of every order, so PaySucceeded only turns true once a success
        // notification for this attempt reaches a listener.
        m_paySucceeded = false;
        if (string.IsNullOrEmpty(code))
        {
            UICommunicator.instance.SetPayIn(false);
            return;
        }

        IAPCodeUnit unit = GetIAPCode(code);
        if (unit == null)
        {
            Logger.Error("Missing Code-" + code);
            UICommunicator.instance.SetPayIn(false);
            return;
        }

        // Recorded as already ordered. Process_BillResult(string) later uses IsOrderedCode to
        // accept only bills that match an order placed here.
        IAPOrderCode order = new IAPOrderCode();
        order.mTargetCode = code;
        order.mOrderType = val;
        order.mOrdered = true;
        mListTargetIAPCode.Add(order);
        Logger.Log("ORDER_UNITY-" + unit.mAction);
        SingletonNoMono<SystemCaller>.Instance.OrderItem(unit.mAction);
    }

    // 处理账单信息
    public void ProcessBill(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }

        // The bill string is parsed into an order id. An invalid bill clears that id's recorded
        // order and reports failure without being queued.
        IAPPair order = new IAPPair(str);
        if (false == order.IsVaild())
        {
            ClearCode(order.mOrderId);
            NotifyPurchaseFailed(order.mOrderId);
            return;
        }

        mListIAPResult.Add(order);

        Process_BillResult();
    }

    public void Process_BillResult()
    {
        // Handles the oldest queued bill first. The bill is removed and its recorded order cleared
        // whatever the outcome, so each bill is processed once.
        IAPPair pair = mListIAPResult[0];
        if (pair.IsVaild())
        {
            Process_BillResult(pair.mOrderId);
        }
        else
        {
            NotifyPurchaseFailed(pair.mOrderId);
        }

        // 删除
        mListIAPResult.RemoveAt(0);
        ClearCode(pair.mOrderId);
        // 检查是否还有未处理的信息
        if (mListIAPResult.Count > 0)
        {
            // Recurses while bills remain. For example, with three queued bills this drains them
            // in arrival order, one per call.
            Process_BillResult();
        }

        // 再次检查是否有未下单的信息
        if (mListTargetIAPCode.Count == 0)
        {
            return;
        }
    }

    // 处理订单支付的结果
    private void Process_BillResult(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            NotifyPurchaseFailed(string.Empty);
            return;
        }

        if (!mDictIAPCode.ContainsKey(str))
        {
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }

        // A bill whose code exists in the table but has no matching recorded order is rejected and
        // reported as failed.
        if (false == IsOrderedCode(str))
        {
            UnityEngine.Debug.LogError("Error Bill");
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }

        IAPCodeUnit code = GetIAPCode(str);
        if (code == null)
        {
            UnityEngine.Debug.LogError("Error Bill");
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }

        // Reports the payment to analytics, sending the action number as text together with the
        // source value 8, before listeners are notified.
        SingletonNoMono<SystemCaller>.Instance.PayMent(code.mAction.ToString(), 8);
        switch (code.mAction)
        {
            // order_1 ~ order_5
            case (int)BuyInfo.NUM_ONE:
                break;
            case (int)BuyInfo.NUM_TWO:
                break;
            case (int)BuyInfo.NUM_THREE:
                break;
            case (int)BuyInfo.NUM_FOUR:
                break;
            case (int)BuyInfo.NUM_FIVE:
                break;
            // order_6 ~ order_10
            case (int)BuyInfo.NUM_SIX:
                break;
            case (int)BuyInfo.NUM_SEVEN:
                break;
            case (int)BuyInfo.NUM_EIGHT:
                break;
            case (int)BuyInfo.NUM_NINE:
                break;
            case (int)BuyInfo.NUM_TEN:

                break;
            // order_11 ~ order_15
            case (int)BuyInfo.NUM_ELEVEN:
                break;
            case (int)BuyInfo.NUM_TWELVE:
                break;
            case (int)BuyInfo.NUM_THIRTEEN:
                break;
            case (int)BuyInfo.NUM_FOURTEEN:
                break;
            case (int)BuyInfo.NUM_FIFTEEN:

                break;
            // order_16
            case (int)BuyInfo.NUM_SIXTEEN:
                break;
        }

        // Success is reported by order code. NotifyPurchaseSuccessed maps the code back to its
        // unit and passes the unit's mAction to each listener.
        NotifyPurchaseSuccessed(code.mCode);
    }

    private void NotifyPurchaseSuccessed(string purchaseCode)
    {
        IAPCodeUnit code = GetIAPUnit(purchaseCode);
        if (code != null)
        {
            BeginNotify();
            // The loop rereads Count on every pass. A listener registered from inside a callback
            // is therefore also called in this same pass.
            for (int i = 0; i < mNotifyList.Count; ++i)
            {
                //消除客户端购买时的等待
                m_paySucceeded = true;
                mNotifyList[i].onPurchaseSuccessed(code.mAction);
            }
            EndNotify();
        }
        
    }

    private void NotifyPurchaseFailed(string purchaseCode)
    {
        IAPCodeUnit code = GetIAPUnit(purchaseCode);
        if (code != null)
        {
            BeginNotify();
            for (int i = 0; i < mNotifyList.Count; ++i)
            {
                m_paySucceeded = false;
                mNotifyList[i].onPurchaseFailed();
            }
            EndNotify();
        }
    }

    #endregion

    #region

    private void LoadTable()
    {
        LoadXMLTable();
    }

    private void BeginNotify()
    {
        mLockNotify = true;
    }

    /// <summary>
    /// Applies the removals queued during notification, then empties the queue. A listener that was
    /// queued but already absent is skipped.
    /// </summary>
    private void EndNotify()
    {
        mLockNotify = false;
        if (mPendingDelList.Count > 0)
        {
            for (int i = 0; i < mPendingDelList.Count; ++i)
            {
                if (mNotifyList.Contains(mPendingDelList[i]))
                    mNotifyList.Remove(mPendingDelList[i]);
            }
            mPendingDelList.Clear();
        }
    }

    private void LoadXMLTable()
    {
        foreach (int key in ConfigDataT<PaymentData>.dataMap.Keys)
        {
            // Each config row is sent to the native order list, with GiftName passed as both name
            // and description and the price converted to long.
            SingletonNoMono<SystemCaller>.Instance.SetupOrderList(key
            , ConfigDataT<PaymentData>.dataMap[key].GiftName
            , ConfigDataT<PaymentData>.dataMap[key].GiftName
            , ConfigDataT<PaymentData>.dataMap[key].OrderInfo
            , (long)ConfigDataT<PaymentData>.dataMap[key].Price);

            var unit = new IAPCodeUnit();
            unit.mGiftName = ConfigDataT<PaymentData>.dataMap[key].GiftName;
            unit.mPrice = (long)ConfigDataT<PaymentData>.dataMap[key].Price;
            unit.mAction = key;
            unit.mCode = ConfigDataT<PaymentData>.dataMap[key].OrderInfo;
            // Dictionary.Add throws if two config rows share the same OrderInfo, so order codes
            // must be unique across the table.
            mDictIAPCode.Add(unit.mCode, unit);
        }
    }
    #endregion
}

/*
 * Keeps the most recently awoken instance in a static field. Each bill string it receives clears
 * the pay-in flag and is passed to PurchaseManager.ProcessBill.
 */
using UnityEngine;

/// <summary>
/// 接收安卓端回调的物体：账单交给PurchaseManager处理
/// </summary>
public class UICommunicator : MonoBehaviour
{
    public static UICommunicator instance;

    public bool m_payIn;

    void Awake()
    {
        instance = this;
    }

    public void SetPayIn(bool payIn)
    {
        m_payIn = payIn;
    }

    /// <summary>
    /// 安卓端发来的账单
    /// </summary>
    public void OnBillResult(string bill)
    {
        SetPayIn(false);
        PurchaseManager.Instance.ProcessBill(bill);
    }
}

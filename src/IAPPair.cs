/// <summary>
/// 收到的账单："计费代码|结果"，结果为1表示支付成功
/// </summary>
public class IAPPair
{
    public string mOrderId;
    private bool mPaid;

    public IAPPair(string bill)
    {
        string[] parts = bill.Split('|');
        mOrderId = parts[0];
        // "code|1" is paid, while "code|0" or a plain "code" is not. IsVaild also needs a
        // non-empty code.
        mPaid = parts.Length > 1 && parts[1] == "1";
    }

    public bool IsVaild()
    {
        return !string.IsNullOrEmpty(mOrderId) && mPaid;
    }
}

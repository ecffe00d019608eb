/// <summary>
/// 发出的订单
/// </summary>
public class IAPOrderCode
{
    public string mTargetCode;
    public int mOrderType;
    public bool mOrdered;

    public IAPOrderCode()
    {
    }

    /// <summary>
    /// Copies all three fields, so later changes to the copy's fields leave the other object
    /// unchanged.
    /// </summary>
    public IAPOrderCode(IAPOrderCode other)
    {
        mTargetCode = other.mTargetCode;
        mOrderType = other.mOrderType;
        mOrdered = other.mOrdered;
    }
}

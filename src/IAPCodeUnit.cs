/// <summary>
/// 计费点单元
/// </summary>
public class IAPCodeUnit
{
    public string mGiftName;
    /// <summary>
    /// The price is a whole number, so no fractional amount can be stored.
    /// </summary>
    public long mPrice;
    public int mAction;
    public string mCode;
}

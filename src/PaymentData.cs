/// <summary>
///Payment_Data_
/// </summary>
public class PaymentData : ConfigDataT<PaymentData>
{
    private const string CONFIG_PATH = "Data/XML/SEH/PaymentData";
    public static readonly string fileName;

    /// <summary>
    /// Copies CONFIG_PATH into fileName once, before fileName is first read. Because the field is
    /// readonly, only this constructor can set it, and this path sits under the SEH subfolder.
    /// </summary>
    static PaymentData()
    {
        fileName = CONFIG_PATH;
    }

    public PaymentData()
    {
    }
    #region 属性
    public int id { get; set; }
    public string GiftName { get; set; }
    public float Price { get; set; }
    public string OrderInfo { get; set; }
    public string OtherInfo { get; set; }

    #endregion
}

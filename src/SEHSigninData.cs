/// <summary>
///SEH_Signin_Data_
/// 签到数据
/// </summary>
public class SEHSigninData : ConfigDataT<SEHSigninData>
{
    private const string CONFIG_PATH = "Data/XML/SEH/SEHSigninData";
    public static readonly string fileName;

    /// <summary>
    /// Runs once, before fileName is first read or the first SEHSigninData is created. Because the
    /// field is readonly, the path stays fixed after that.
    /// </summary>
    static SEHSigninData()
    {
        fileName = CONFIG_PATH;
    }
    public SEHSigninData()
    {
    }
    #region 属性
    public int signinType { get; set; }
    public int signinItem { get; set; }//签到物品
    #endregion
}

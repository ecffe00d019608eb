/// <summary>
/// 数据中心
/// </summary>
public class DataCenter : SingletonNoMono<DataCenter>
{
    private SEHPlayerData mPlayerData;

    public SEHPlayerData PlayerData
    {
        // Falls back to the SEHPlayerData singleton until a value is set. Setting null restores
        // the fallback.
        get { return mPlayerData ?? SEHPlayerData.Instance; }
        set { mPlayerData = value; }
    }
}

/// <summary>
///Mission_No_End_Data_
/// </summary>
public class MissionNoEndData : ConfigDataT<MissionNoEndData>
{
    /// <summary>
    /// Relative path with no file extension; the static constructor copies it into fileName.
    /// </summary>
    private const string CONFIG_PATH = "Data/XML/MissionNoEndData";
    public static readonly string fileName;

    /// <summary>
    /// Runs once, before fileName is first read or the first MissionNoEndData is created. fileName
    /// is readonly, so only this constructor can set it.
    /// </summary>
    static MissionNoEndData()
    {
        fileName = CONFIG_PATH;
    }

    public MissionNoEndData()
    {
    }

    #region 属性

    public int id { get; set; }
    public int missionTypeId { get; set; }
    public int order { get; set; }
    public int missionIcon { get; set; }
    public string missionContent { get; set; }
    public int rewardType { get; set; }
    public int rewardValue { get; set; }
    public int parameter { get; set; }

    #endregion
}

/// <summary>
///Noend_Mission_Type_
/// </summary>
public class NoendMissionType : ConfigDataT<NoendMissionType>
{
    private const string CONFIG_PATH = "Data/XML/NoendMissionType";
    public static readonly string fileName;

    /// <summary>
    /// Assigns the path once, before fileName is first read or the first instance is made. Because
    /// the field is readonly, nothing can reassign it later.
    /// </summary>
    static NoendMissionType()
    {
        fileName = CONFIG_PATH;
    }

    public NoendMissionType()
    {
    }

    #region 属性

    public int id { get; set; }
    public int missionIcon { get; set; }

    #endregion
}

/*
 * Holds one activity row: an id and a Reward map of integer keys to integer values, set already
 * built. The data path is fixed once in the static constructor.
 */
using System.Collections.Generic;
/// <summary>
///Second_Activity_Data_
/// </summary>
public class SecondActivityData : ConfigDataT<SecondActivityData>
{
    private const string CONFIG_PATH = "Data/XML/SecondActivityData";
    public static readonly string fileName;

    static SecondActivityData()
    {
        fileName = CONFIG_PATH;
    }

    public SecondActivityData()
    {
    }

    #region 属性

    public int id { get; set; }
    public Dictionary<int, int> Reward { get; set; }
    #endregion
}

/*
 * Describes one row of the 7DaysData table: an id, a reward map of integer keys to integer values,
 * and tips text. The path is set once statically.
 */
using System.Collections.Generic;
/// <summary>
///7Days_Data_
/// </summary>
public class SDaysData : ConfigDataT<SDaysData>
{
    private const string CONFIG_PATH = "Data/XML/7DaysData";
    public static readonly string fileName;

    static SDaysData()
    {
        fileName = CONFIG_PATH;
    }

    public SDaysData()
    {
    }

    #region 属性

    public int id { get; set; }
    public Dictionary<int, int> reward { get; set; }
    public string tips { get; set; }

    #endregion
}

/*
 * Describes one layout entry. On first read it splits the '|'-separated roadId string into a list
 * of id strings and caches the result.
 */
using System;
using System.Collections.Generic;
/// <summary>
///SEH_Create_Road_Data_
/// 场景布局数据
/// </summary>
public class SEHCreateRoadData : ConfigDataT<SEHCreateRoadData>
{
    private const string CONFIG_PATH = "Data/XML/SEH/SEHCreateRoadData";
    public static readonly string fileName;

    static SEHCreateRoadData()
    {
        fileName = CONFIG_PATH;
    }

    public SEHCreateRoadData()
    {
    }

    #region 属性

    public int id { get; set; }
    public int isConfig { get; set; }
    public int type { get; set; }
    public string roadId { get; set; }
    /// <summary>
    /// Public, so assigning it directly bypasses parsing; setting it to null makes the next read
    /// split roadId again.
    /// </summary>
    public List<string> mLstRoadId;
    public List<string> pLstRoadId
    {
        get
        {
            if (mLstRoadId == null)
            {
                // '3|7|12' gives ["3","7","12"]; an empty roadId gives a list holding one empty
                // string, not an empty list.
                string[] strArr = roadId.Split('|');
                mLstRoadId = new List<string>(strArr);
            }
            return mLstRoadId;
        }
    }
    #endregion
}

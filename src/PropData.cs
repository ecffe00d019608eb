/*
 * Describes one prop as a config row: text fields, a fly flag and flytime, score, gold and time
 * values, a hitBarrierOutput map, callback and bubble names, and a shop search id. Unlike most
 * tables here it declares no id property.
 */
using System;
using System.Collections.Generic;
/// <summary>
///propData_
/// </summary>
public class PropData : ConfigDataT<PropData>
{

    public static readonly string fileName;

    static PropData()
    {
        fileName = "Data/XML/PropData";
    }

    public PropData()
    {
    }

    #region 属性

    public String name { get; set; }
    public String type { get; set; }
    public String tips { get; set; }
    public Boolean fly { get; set; }
    public int flytime { get; set; }
    public int getScore { get; set; }
    public int basisTime { get; set; }
    public int getGold { get; set; }
    public int uiScore { get; set; }
    public Dictionary<int, int> hitBarrierOutput { get; set; }

    public string bumpRoleCallBack { get; set; }

    public string propBubble { get; set; }

    public int searchShopID { get; set; }
    #endregion
}

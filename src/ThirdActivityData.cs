using System.Collections.Generic;

/// <summary>
/// 创建时间: 2022-11-21 05:46:07
/// 代码作用: 词条表数据类
/// </summary>
public class ThirdActivityData : ConfigDataT<ThirdActivityData>
{
    /// <summary>
    /// Path of this table's XML, following the same Data/XML layout as Shopdata.
    /// </summary>
    private const string CONFIG_PATH = "Data/XML/ThirdActivityData";
    public static readonly string fileName = CONFIG_PATH;

    /// <summary>
    /// 表格Id
    /// </summary>

    public int id { get; set; }
    /// <summary>
    /// 试炼次数奖励	Reward
    /// </summary>
    public Dictionary<int, int> Reward { get; set; }
}

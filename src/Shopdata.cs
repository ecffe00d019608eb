using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 词条表数据类
/// </summary>
public class Shopdata : ConfigDataT<Shopdata>
{
    /// <summary>
    /// Table path under the data folder; renaming the XML file requires changing this string.
    /// </summary>
    private const string CONFIG_PATH = "Data/XML/Shopdata";
    /// <summary>
    /// Public copy of the path; each config class declares its own fileName this way, as
    /// ThirdActivityData does.
    /// </summary>
    public static readonly string fileName = CONFIG_PATH;

    /// <summary>
    /// ID
    /// </summary> 
    public int id { get; set; }
    
    /// <summary>
    /// 类型商品类型：1 体力，2 金币，3 武器
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// 文本单位1：实数 2：百分数 标识是否有溢价 
    /// </summary>
    public bool spill { get; set; }

    /// <summary>
    /// 是否显示 
    /// </summary>
    public bool hide { get; set; }

    /// <summary>
    /// 挂机时效果是否生效 
    /// </summary>
    public bool HangHarm { get; set; }

    /// <summary>
    /// 所需物品 
    /// </summary>
    public Dictionary<int, int> getItem { get; set; }

    /// <summary>
    /// 所需物品ID 
    /// </summary>
    public int costItem { get; set; }

    /// <summary>
    /// 考虑价值 
    /// </summary>
    public float costValue { get; set; }
    /// <summary>
    /// 模型/图片表现资源id 表现编号	ArtID
    /// </summary>
    public int artId { get; set; }
    /// <summary>
    /// 名称文本使		GiftTitleID
    /// </summary>
    public int giftTitleId { get; set; }
    /// <summary>
    /// 底图表现资源id		BaseMapID
    /// </summary>
    public int baseMapId { get; set; }
    /// <summary>
    /// 购买提示		CostHintID
    /// </summary>
    public int costHintId { get; set; }
    /// <summary>
    /// 应用市场id		channelID
    /// </summary>
    public int channelID { get; set; }
    /// <summary>
    /// 应用市场id		channelInfo
    /// </summary>
    public int channelInfo { get; set; }
    /// <summary>
    /// 聚合sdk查询id		SearchID
    /// </summary>
    public int searchID { get; set; }
    /// <summary>
    /// 功能图标（目前和第一次翻倍相关）		IconFirstID
    /// </summary>
    public int iconFirstID { get; set; }
    /// <summary>
    /// 广告位			ADInfo
    /// </summary>
    public int adInfo { get; set; }
}

/*
 * Describes one gift as a config row: name, spill flag, a getItem map of table ids, several image
 * paths, a type and a searchID. The data path is fixed once statically.
 */
using System.Collections.Generic;

/// <summary>
///SEH_Gift_Data_
/// </summary>
public class SEHGiftData : ConfigDataT<SEHGiftData>
{
    private const string CONFIG_PATH = "Data/XML/SEH/SEHGiftData";
    public static readonly string fileName;

    /// <summary>
    /// Runs before fileName is first read or the first instance is made, so the path is set exactly
    /// once.
    /// </summary>
    static SEHGiftData()
    {
        fileName = CONFIG_PATH;
    }

    public SEHGiftData()
    {
    }

    #region 属性

    public int id { get; set; }       //id
    public string name { get; set; }  //名称
    public bool spill { get; set; }
    public Dictionary<int, int> getItem{ get; set; }//获得物品填写表id
    public string baseMapId { get; set; }//关卡基础贴图路径
    public string costHintId { get; set; }//使用消耗提示图路径
    public string artId { get; set; }//关卡大图标路径
    public string propId { get; set; }//礼品图片路径
    public string giftTitleId { get; set; }//礼品标题图路径
    public int type { get; set; }
    public int searchID{ get; set; }//数据查询ID
    #endregion 
}

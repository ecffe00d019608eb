/*
 * Loads three road-layout tables from JSON text assets when the singleton is constructed, one
 * table per scene style, each keyed by layout id.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 预制小关（路段布局）数据：三种场景风格各一份，Resources/Data/Config/SEHPrefabsItemData&lt;n&gt;.json
/// </summary>
public class CfgCollectorManager : SingletonNoMono<CfgCollectorManager>
{
    private const string CONFIG_PATH = "Data/Config/SEHPrefabsItemData";

    /// <summary>
    /// The field initialisers call Load in order 1, 2, 3. A missing file gives an empty dictionary
    /// and a logged error rather than an exception.
    /// </summary>
    public Dictionary<string, SEHPrefabsItemData> pDicItemData1 = Load(1);
    public Dictionary<string, SEHPrefabsItemData> pDicItemData2 = Load(2);
    public Dictionary<string, SEHPrefabsItemData> pDicItemData3 = Load(3);

    private static Dictionary<string, SEHPrefabsItemData> Load(int style)
    {
        Dictionary<string, SEHPrefabsItemData> dic = new Dictionary<string, SEHPrefabsItemData>();
        TextAsset asset = Resources.Load<TextAsset>(CONFIG_PATH + style);
        if (asset == null)
        {
            Debug.LogError("CfgCollectorManager: no layout file " + CONFIG_PATH + style);
            return dic;
        }
        SEHPrefabsItemParent parent = JsonConvert.DeserializeObject<SEHPrefabsItemParent>(asset.text);
        foreach (SEHPrefabsItemData data in parent.lstPrefabsItemData)
        {
            // Assigning through the indexer keeps the last entry when two layouts share an id,
            // where Add would throw.
            dic[data.id] = data;
        }
        return dic;
    }
}

using System.Collections.Generic;

public class MSRoleData : ConfigDataT<MSRoleData>
{
    public static readonly string fileName = "Data/XML/MSXML/MSRoleData";
    public MSRoleData()
    {
    }
    public int id { get; set; }
    public string name { get; set; }
    /// <summary>
    /// Neither this list nor the dictionaries below have an initializer, and the constructor sets
    /// nothing, so any that loading leaves unset stay null.
    /// </summary>
    public List<int> spillGigtID { get; set; }
    public int maxHp { get; set; }
    public int AddPerScore { get; set; }
    /// <summary>
    /// As a dictionary, jumpCountY holds at most one float per int key.
    /// </summary>
    public Dictionary<int, float> jumpCountY { get; set; }
    public int gravity { get; set; }
    public int jumpAttackCount { get; set; }
    /// <summary>
    /// 使用换装ID  0不换装
    /// </summary>
    public int changerId { get; set; }
    /// <summary>
    /// 是否默认解锁
    /// </summary>
    public bool unLock { get; set; }

    /// <summary>
    /// 获得特效播放资源路径  key -->   role/100001/100001-wait    value （特效资源路径）Common/prefab/LittleHangUp/...
    /// </summary>
    public Dictionary<string,string> effect { get; set; }
    /// <summary>
    /// 获得角色特定音效  key -->   role/100001/100001-wait    value （音效资源路径） Audio/123456
    /// </summary>
    public Dictionary<string,string> audio { get; set; }
    /// <summary>
    /// UI上角色身上挂载特效的节点
    /// </summary>
    public Dictionary<string,string> uiEffectNode { get; set; }
    /// <summary>
    /// 战斗场景里角色身上挂载特效的节点
    /// </summary>
    public Dictionary<string,string> afterEffectNode { get; set; }
}

/*
 * Describes one playable role as a config row: skill list and unlock grades, cost, grade cap, hp
 * and attack, score and gold multipliers, attack counts, gravity, and maps for jumpCountY, audio,
 * effects, sounds and UI effect nodes. The collections are set already typed, and the static
 * constructor fixes the data path once.
 */
using System.Collections.Generic;
/// <summary>
///Role_Data_
/// </summary>
public class RoleData : ConfigDataT<RoleData>
{
    private const string CONFIG_PATH = "Data/XML/RoleData";
    public static readonly string fileName;

    static RoleData()
    {
        fileName = CONFIG_PATH;
    }

    public RoleData()
    {
    }

    #region 属性

    public int id { get; set; }
    public string name { get; set; }
    public List<int> skillList { get; set; }
    public List<int> skillLockGrade { get; set; }
    public int costType { get; set; }
    public int costValue { get; set; }
    public int maxGrde { get; set; }
    public int changerId { get; set; }
    public float multiple { get; set; }              //惊喜包涨幅倍率

    /// <summary>
    /// Keys are ints and values are floats, so a lookup needs the exact integer key; reading a
    /// missing key through the indexer throws KeyNotFoundException.
    /// </summary>
    public Dictionary<int, float> jumpCountY { get; set; }
    public Dictionary<string, string> audio { get; set; }
    public Dictionary<string, string> effect { get; set; }
    public bool unLock { get; set; }
    public int maxHp { get; set; }
    public float scoreAdd { get; set; }
    public float goldAdd { get; set; }
    public int jumpAttackCount { get; set; }
    public int groundAtkCount { get; set; }
    public int gravity { get; set; }
    public int atk { get; set; }
    public Dictionary<int, string> selfhoodSound { get; set; }

    public Dictionary<string, string> uiEffectNode { get; set; }
    public List<int> spillGiftId { get; set; }
    #endregion
}

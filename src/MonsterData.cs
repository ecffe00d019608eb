/*
 * Describes one monster type as a config row: identity and type, move speed, attack and hurt
 * distances, damage, hit points, kill score, a death effect and a material string. The static
 * constructor sets the data path once, before it is first read.
 */
using System;

/// <summary>
///Model_Monster_Data_
/// </summary>
public class MonsterData : ConfigDataT<MonsterData>
{
    public static readonly string fileName;

    static MonsterData()
    {
        fileName = "Data/XML/MonsterData";
    }

    public MonsterData()
    {
    }

    #region 属性

    public int id { get; set; }
    public String name { get; set; }
    public String type { get; set; }
    public String dieEffect { get; set; }
    public int moveSpeed { get; set; }
    public int attackPlayerDist { get; set; }
    public int killScore { get; set; }
    public int hurtDist { get; set; }
    public int Hurt { get; set; }
    public string material { get; set; }
    public int Hp { get; set; }

    #endregion
}

/*
 * Describes one pet as a config row: name, unlock state, cost type and value, grade, tips and
 * sound. It also holds the skillLockGrade, exp and spillGiftId int lists and a skill map, which
 * are set already typed rather than parsed from strings here.
 */
using System;
using System.Collections.Generic;
/// <summary>
///PetData_
/// </summary>
public class PetData : ConfigDataT<PetData>
{
    private const string CONFIG_PATH = "Data/XML/PetData";
    public static readonly string fileName;

    static PetData()
    {
        fileName = CONFIG_PATH;
    }

    public PetData()
    {
    }

    #region 属性

    public int id { get; set; }
    public string name { get; set; }
    public Boolean unlock { get; set; }
    public int costType { get; set; }
    public int costValue { get; set; }
    public int grade { get; set; }
    public string tips { get; set; }
    public List<int> skillLockGrade { get; set; }
    public Dictionary<int, int> skill { get; set; }
    public List<int> exp { get; set; }
    public List<int> spillGiftId { get; set; }
    public string selfhoodSound { get; set; }

    #endregion
}

/*
 * Describes one role skill as a config row: id, cooldown, name, tips, unlock level and damage. The
 * static constructor sets the data path once.
 */
using UnityEngine;
/// <summary>
///Role_Skill_
/// </summary>
public class RoleSkill : ConfigDataT<RoleSkill>
{
    private const string CONFIG_PATH = "Data/XML/RoleSkill";
    public static readonly string fileName;

    static RoleSkill()
    {
        fileName = CONFIG_PATH;
    }

    public RoleSkill()
    {
    }

    #region 属性

    public int id { get; set; }
    public int cd { get; set; }
    public string name { get; set; }
    public string tips { get; set; }
    public int lockLevel { get; set; }
    public int skillHurt { get; set; }
    #endregion
}

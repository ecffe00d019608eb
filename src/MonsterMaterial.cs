using System.Collections.Generic;
using System;
/// <summary>
/// Holds up to three image paths parsed from "key:path" pairs joined by '|'. Position, not key,
/// decides which path is which.
/// </summary>
public class MonsterMaterial
{
    List<String> details = new List<string>();
    public MonsterMaterial(string text)
    {
        string[] dirParts = text.Split("|"[0]);
        for (int i = 0; i < dirParts.Length; i++)
        {
            // Each part must contain a ':' or detailsDic[1] throws, and text after a second ':' is
            // dropped. For example, "a:x|b:y" gives Normal x, Injury y and an empty Walk.
            string[] detailsDic = dirParts[i].Split(":"[0]);
            details.Add(detailsDic[1]);
        }
    }

    /// <summary>
    /// 正常
    /// </summary>
    /// <value>The normal path.</value>
    public String NormalPath { get { return details.Count > 0 ? details[0] : String.Empty; } }
    /// <summary>
    /// 伤害
    /// </summary>
    /// <value>The injury path.</value>
    public String InjuryPath { get { return details.Count > 1 ? details[1] : String.Empty; } }
    /// <summary>
    /// 走动
    /// </summary>
    /// <value>The walk path.</value>
    public String WalkPath { get { return details.Count > 2 ? details[2] : String.Empty; } }
}

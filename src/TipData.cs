/*
 * Holds one tip: its type, text content and an optional UI box, all set by the constructor and
 * writable afterward.
 */
using UnityEngine;

//不考虑重用
public class TipData
{
    /// <summary>
    /// Every argument has a default, so new TipData() gives type None, an empty content string and
    /// a null box.
    /// </summary>
    public TipData(EnumDataDef.TipType _type = EnumDataDef.TipType.None, string _content = "", UIBoxBase _intentBox = null)
    {
        this.type = _type;
        this.Content = _content;
        this.intentBox = _intentBox;
    }
    public EnumDataDef.TipType type { get; set; }
    public string Content { get; set; }
    public UIBoxBase intentBox { get; set; }
}

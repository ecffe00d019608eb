/*
 * Keeps a config table as raw strings. InitData loads an XML text asset, turns each element record
 * into a row mapping child names to trimmed text, and indexes the rows by their id. GetProperty
 * then looks a value up by column name and id.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// 按名字读取属性的配置表基类：Resources/&lt;path&gt;.xml，键为 id
/// </summary>
public abstract class IData
{
    private Dictionary<int, Dictionary<string, string>> mRows = new Dictionary<int, Dictionary<string, string>>();

    protected void InitData(string path)
    {
        // Cleared first, so calling InitData again replaces the table. A missing file leaves it
        // empty.
        mRows.Clear();
        TextAsset asset = Resources.Load<TextAsset>(path);
        if (asset == null)
        {
            Debug.LogError("IData: no config file " + path);
            return;
        }
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(asset.text);
        foreach (XmlNode record in doc.DocumentElement.ChildNodes)
        {
            if (record.NodeType != XmlNodeType.Element)
            {
                continue;
            }
            Dictionary<string, string> row = new Dictionary<string, string>();
            foreach (XmlNode prop in record.ChildNodes)
            {
                if (prop.NodeType == XmlNodeType.Element)
                {
                    row[prop.Name] = prop.InnerText.Trim();
                }
            }
            string id;
            if (row.TryGetValue("id", out id))
            {
                // Rows without an id are dropped, and a repeated id keeps the later row. A
                // non-numeric id throws.
                mRows[int.Parse(id)] = row;
            }
        }
    }

    protected string GetProperty(string name, int id)
    {
        Dictionary<string, string> row;
        string value;
        if (mRows.TryGetValue(id, out row) && row.TryGetValue(name, out value))
        {
            return value;
        }
        // An unknown id or column gives an empty string, not null.
        return string.Empty;
    }
}

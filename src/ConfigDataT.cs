/*
 * Generic config-table base whose static dataMap is filled by reflection when the type is
 * initialised. LoadDataMap reads T's public static fileName field and loads that XML text asset.
 * It creates one T per element record under the root, and SetMember writes each child element into
 * a matching public property or field. Convert turns the element's text into that member's type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using UnityEngine;

/// <summary>
/// 配置表基类：第一次使用时从 Resources/&lt;fileName&gt;.xml 读取 dataMap
/// 一个元素一条记录，子元素为属性，键为 id
/// </summary>
public class ConfigDataT<T> where T : ConfigDataT<T>
{
    /// <summary>
    /// Each closed type ConfigDataT&lt;X&gt; has its own dataMap, so each derived table loads only
    /// its own file.
    /// </summary>
    public static Dictionary<int, T> dataMap = LoadDataMap();

    private static Dictionary<int, T> LoadDataMap()
    {
        Dictionary<int, T> map = new Dictionary<int, T>();
        // fileName must be a public static string field declared on T. If it is missing, the table
        // stays empty and an error is logged.
        FieldInfo field = typeof(T).GetField("fileName", BindingFlags.Public | BindingFlags.Static);
        string fileName = field == null ? null : field.GetValue(null) as string;
        TextAsset asset = fileName == null ? null : Resources.Load<TextAsset>(fileName);
        if (asset == null)
        {
            Debug.LogError("ConfigDataT: no config file for " + typeof(T).Name + " (" + fileName + ")");
            return map;
        }
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(asset.text);
        int index = 0;
        foreach (XmlNode record in doc.DocumentElement.ChildNodes)
        {
            if (record.NodeType != XmlNodeType.Element)
            {
                continue;
            }
            // Passing true allows a non-public parameterless constructor.
            T item = (T)Activator.CreateInstance(typeof(T), true);
            // A record without an id child is keyed by its zero-based position among element
            // records, so the third record gets key 2. An explicit id overrides this, and a later
            // record with the same key replaces the earlier one.
            int key = index++;
            foreach (XmlNode prop in record.ChildNodes)
            {
                if (prop.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (prop.Name == "id")
                {
                    // A non-numeric id makes int.Parse throw, which stops the whole load. The id
                    // is still passed to SetMember, so an id member is filled too.
                    key = int.Parse(prop.InnerText.Trim(), CultureInfo.InvariantCulture);
                }
                SetMember(item, prop.Name, prop.InnerText.Trim());
            }
            map[key] = item;
        }
        return map;
    }

    private static void SetMember(object target, string name, string text)
    {
        PropertyInfo property = typeof(T).GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
        if (property != null && property.CanWrite)
        {
            // A writable property wins over a field of the same name. Names matching neither are
            // ignored.
            property.SetValue(target, Convert(text, property.PropertyType));
            return;
        }
        FieldInfo field = typeof(T).GetField(name, BindingFlags.Public | BindingFlags.Instance);
        if (field != null)
        {
            field.SetValue(target, Convert(text, field.FieldType));
        }
    }

    private static object Convert(string text, Type type)
    {
        if (type == typeof(string))
        {
            return text;
        }
        // List text is comma-separated and each part is converted to the element type, so "1,2,3"
        // gives a List<int> of 1, 2, 3. Empty parts are dropped.
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            IList list = (IList)Activator.CreateInstance(type);
            foreach (string part in text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                list.Add(Convert(part.Trim(), type.GetGenericArguments()[0]));
            }
            return list;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
        {
            IDictionary dict = (IDictionary)Activator.CreateInstance(type);
            Type[] args = type.GetGenericArguments();
            foreach (string part in text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Entries are "key:value" pairs, so "1:5,2:8" gives {1:5, 2:8}. A part without ':'
                // throws IndexOutOfRangeException.
                string[] pair = part.Split(':');
                dict[Convert(pair[0].Trim(), args[0])] = Convert(pair[1].Trim(), args[1]);
            }
            return dict;
        }
        // This check comes after lists and dictionaries, so empty text gives an empty collection
        // there, while scalars get their default: 0, false or null.
        if (text.Length == 0)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
        if (type.IsEnum)
        {
            // Enum.Parse accepts member names or numeric strings and is case-sensitive.
            return Enum.Parse(type, text);
        }
        if (type == typeof(bool))
        {
            // "1" or "true" in any case gives true. Anything else, including "0" or "yes", gives
            // false.
            return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
        // Invariant culture makes "1.5" parse the same whatever the device locale.
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}

/*
 * Save-data base class. Save writes the object's public instance fields as indented JSON to a file
 * named after T under the persistent data path. Load overwrites fields on the existing object from
 * that file when it exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

/// <summary>
/// 本地存档：公有字段以JSON存于 persistentDataPath/&lt;T&gt;.json
/// </summary>
public class LocalDataBase<T> where T : LocalDataBase<T>
{
    private class PublicFieldsResolver : DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(System.Type objectType)
        {
            // Only public instance fields are written and read, not properties or private fields.
            return new List<MemberInfo>(objectType.GetFields(BindingFlags.Public | BindingFlags.Instance));
        }
    }

    private static readonly JsonSerializerSettings mSettings = new JsonSerializerSettings
    {
        ContractResolver = new PublicFieldsResolver(),
        ObjectCreationHandling = ObjectCreationHandling.Replace,
    };

    private static string pFilePath
    {
        get { return Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json"); }
    }

    public virtual void Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(pFilePath, JsonConvert.SerializeObject(this, Formatting.Indented, mSettings));
    }

    public virtual void Load()
    {
        // Without a file, the fields keep their current values.
        if (File.Exists(pFilePath))
        {
            JsonConvert.PopulateObject(File.ReadAllText(pFilePath), this, mSettings);
        }
    }
}

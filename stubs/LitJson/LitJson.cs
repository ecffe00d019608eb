// Stand-in for the LitJson library, over Newtonsoft.Json: only the members the game's code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    /// <summary>A JSON value (object, array, string, number, bool, null) wrapping a Newtonsoft JToken.</summary>
    public class JsonData : IDictionary
    {
        private readonly JToken token;

        public JsonData() { token = new JObject(); }
        internal JsonData(JToken token) { this.token = token ?? JValue.CreateNull(); }

        public static implicit operator JsonData(string data) { return new JsonData(new JValue(data)); }
        public static implicit operator JsonData(int data) { return new JsonData(new JValue(data)); }

        /// <summary>Member of a JSON object; a missing member throws, as in LitJson.</summary>
        public JsonData this[string prop_name]
        {
            get
            {
                JToken value;
                if (!Object.TryGetValue(prop_name, out value)) throw new KeyNotFoundException(prop_name);
                return new JsonData(value);
            }
            set { Object[prop_name] = value == null ? JValue.CreateNull() : value.token; }
        }

        private JObject Object
        {
            get
            {
                JObject o = token as JObject;
                if (o == null) throw new InvalidOperationException("JsonData instance is not an object, but " + token.Type);
                return o;
            }
        }

        /// <summary>A string or number gives its value, a bool "True"/"False", an object or array its JSON text.</summary>
        public override string ToString()
        {
            JValue v = token as JValue;
            // LitJson's ToString gives the fixed texts "JsonData object" and "JsonData array" and
            // formats numbers with the current culture. This stub instead returns the JSON of
            // objects and arrays and formats numbers with the invariant culture.
            return v != null ? v.ToString(CultureInfo.InvariantCulture) : ToJson();
        }

        public string ToJson() { return token.ToString(Formatting.None); }

        // IDictionary over the object's members (reads give a snapshot; writes go to the object).
        private IDictionary Members()
        {
            Dictionary<string, JsonData> d = new Dictionary<string, JsonData>();
            if (token is JObject o) foreach (JProperty p in o.Properties()) d[p.Name] = new JsonData(p.Value);
            return d;
        }
        private static JsonData ToData(object value)
        {
            return value as JsonData ?? new JsonData(value == null ? JValue.CreateNull() : JToken.FromObject(value));
        }
        bool IDictionary.Contains(object key) { return token is JObject o && key is string k && o.ContainsKey(k); }
        object IDictionary.this[object key] { get { return this[(string)key]; } set { this[(string)key] = ToData(value); } }
        void IDictionary.Add(object key, object value) { Object.Add((string)key, ToData(value).token); }
        void IDictionary.Remove(object key) { Object.Remove((string)key); }
        void IDictionary.Clear() { Object.RemoveAll(); }
        ICollection IDictionary.Keys { get { return Members().Keys; } }
        ICollection IDictionary.Values { get { return Members().Values; } }
        bool IDictionary.IsReadOnly { get { return false; } }
        bool IDictionary.IsFixedSize { get { return false; } }
        IDictionaryEnumerator IDictionary.GetEnumerator() { return Members().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Members().GetEnumerator(); }
        int ICollection.Count { get { return Members().Count; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        void ICollection.CopyTo(Array array, int index) { Members().CopyTo(array, index); }
    }

    public static class JsonMapper
    {
        public static string ToJson(object obj)
        {
            JsonData data = obj as JsonData;
            return data != null ? data.ToJson() : JsonConvert.SerializeObject(obj);
        }

        public static JsonData ToObject(string json)
        {
            // Strings stay strings (no date guessing), as LitJson reads them.
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                return new JsonData(JToken.ReadFrom(reader));
            }
        }

        public static T ToObject<T>(string json) { return JsonConvert.DeserializeObject<T>(json); }
    }
}

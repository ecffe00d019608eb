/*
 * A string table: setting a key again keeps the last value, and GetString returns null for a key
 * that was never set.
 */
using System.Collections.Generic;

/// <summary>
/// 参数表
/// </summary>
public class ParamTable
{
    private Dictionary<string, string> mStrings = new Dictionary<string, string>();

    public void SetString(string key, string value)
    {
        mStrings[key] = value;
    }

    public string GetString(string key)
    {
        string value;
        return mStrings.TryGetValue(key, out value) ? value : null;
    }
}

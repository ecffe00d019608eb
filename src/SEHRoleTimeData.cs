/*
 * Turns one named row's '|'-separated time string into a float list on first read. Parsing uses
 * the invariant culture, and the list is cached for later reads.
 */
using System;
using System.Collections.Generic;
/// <summary>
///SEH_Ganme_Data_
/// 游戏时间数据
/// </summary>
public class SEHRoleTimeData : ConfigDataT<SEHRoleTimeData>
{
    private const string CONFIG_PATH = "Data/XML/SEH/SEHRoleTimeData";
    public static readonly string fileName;
    static SEHRoleTimeData()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    public string name { get; set; }
    public string time { get; set; }

    List<float> mLstTime;
    public List<float> pLstTime
    {
        get
        {
            if (mLstTime == null)
            {
                // '1.5|3|4.5' becomes [1.5, 3, 4.5]. Because the list is cached, changing time
                // after the first read has no effect.
                string[] strArr = time.Split('|');
                float[] arr = new float[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = float.Parse(strArr[i], System.Globalization.CultureInfo.InvariantCulture);
                }
                mLstTime = new List<float>(arr);
            }
            return mLstTime;
        }
    }
    #endregion
}

/*
 * Describes one scene row whose changeRoadTime and playerAddDis fields arrive as '|'-separated
 * strings. Each is parsed lazily, with the invariant culture, into its own cached float list. The
 * two lists are independent, so reading one does not parse the other.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
/// <summary>
///SEH_Ganme_Data_
/// 场景数据
/// </summary>
public class SEHSceneData : ConfigDataT<SEHSceneData>
{
    private const string CONFIG_PATH = "Data/XML/SEH/SEHSceneData";
    public static readonly string fileName;
    static SEHSceneData()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    public int id { get; set; }
    public string changeRoadTime { get; set; }

    List<float> mLstChangeRoadTime;
    public List<float> pLstChangeRoadTime
    {
        get
        {
            if (mLstChangeRoadTime == null)
            {
                // A dot is always the decimal separator here, so '2.5|4' gives [2.5, 4] even on a
                // device whose locale uses commas.
                string[] strArr = changeRoadTime.Split('|');
                float[] arr = new float[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = float.Parse(strArr[i], CultureInfo.InvariantCulture);
                }
                mLstChangeRoadTime = new List<float>(arr);
            }
            return mLstChangeRoadTime;
        }
    }

    public string playerAddDis { get; set; }

    List<float> mLstPlayerAddDis;
    public List<float> pLstPlayerAddDis
    {
        get
        {
            if (mLstPlayerAddDis == null)
            {
                // An empty playerAddDis splits into a single empty piece, and float.Parse then
                // throws FormatException rather than producing an empty list.
                string[] strArr = playerAddDis.Split('|');
                float[] arr = new float[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = float.Parse(strArr[i], CultureInfo.InvariantCulture);
                }
                mLstPlayerAddDis = new List<float>(arr);
            }
            return mLstPlayerAddDis;
        }
    }
    #endregion
}

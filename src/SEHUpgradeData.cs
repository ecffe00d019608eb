/*
 * Parses one row's '|'-separated upgrade string into an int list on first read and keeps that list
 * for every later read.
 */
using System;
using System.Collections.Generic;
/// <summary>
///SEH_Update_Data_
/// 升级数据
/// </summary>
public class SEHUpgradeData : ConfigDataT<SEHUpgradeData>
{
    private const string CONFIG_PATH = "Data/XML/SEH/SEHUpgradeData";
    public static readonly string fileName;

    static SEHUpgradeData()
    {
        fileName = CONFIG_PATH;
    }
    public SEHUpgradeData()
    {
    }
    #region 属性
    public string upgrade { get; set; }

    List<int> mLstUpgrade;
    public List<int> pLstUpgrade
    {
        get
        {
            if (mLstUpgrade == null)
            {
                // '10|20|30' gives [10, 20, 30]. A null upgrade throws NullReferenceException, and
                // any piece that is not an integer, decimals included, throws FormatException.
                string[] strArr = upgrade.Split('|');//升级值0 值percent+1
                int[] arr = new int[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = int.Parse(strArr[i]);
                }
                mLstUpgrade = new List<int>(arr);
            }
            return mLstUpgrade;
        }
    }
    #endregion
}

/*
 * Holds one role's starting and maximum values for magnet, shield, point and gold. Each pair
 * arrives as one '|'-separated string, such as '3|10', and is parsed into an int list on first
 * use. The initial property returns element 0 and the max property element 1. Both share one
 * cached list, so whichever is read first does the parsing. No instance constructor is declared,
 * so the implicit public parameterless one is used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
///SEH_Role_Data_
/// 角色数据
/// </summary>
public class SEHRoleData : ConfigDataT<SEHRoleData>
{
    private const string CONFIG_PATH = "Data/XML/SEH/SEHRoleData";
    public static readonly string fileName;
    static SEHRoleData()
    {
        fileName = CONFIG_PATH;
    }
    #region 属性
    public string roleName { get; set; }
    public string magnet { get; set; }
    List<int> mLstMagnet;//磁铁
    public int initialMagnet
    {
        get
        {
            if (mLstMagnet == null)
            {
                // '3|10' parses to [3, 10], giving initialMagnet 3 and maxMagnet 10. Extra pieces
                // are parsed but never read, an empty or non-numeric piece throws FormatException,
                // and a one-piece string makes maxMagnet throw ArgumentOutOfRangeException.
                string[] strArr = magnet.Split('|');
                int[] arr = new int[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = int.Parse(strArr[i]);
                }
                mLstMagnet = new List<int>(arr);
            }
            return mLstMagnet[0];
        }
    }
    public int maxMagnet { 
        get
        {
            // Same parse as in initialMagnet; the null check means only the first of the two
            // getters builds the list.
            if (mLstMagnet == null)
            {
                string[] strArr = magnet.Split('|');
                int[] arr = new int[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = int.Parse(strArr[i]);
                }
                mLstMagnet = new List<int>(arr);
            }
            return mLstMagnet[1];
        }
    }
    public string shield { get; set; }
    List<int> mLstShield;//盾牌
    public int initialShield
    {
        get
        {
            // Cached after the first read, so assigning a new shield string later does not change
            // initialShield or maxShield.
            if (mLstShield == null)
            {
                string[] strArr = shield.Split('|');
                int[] arr = new int[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = int.Parse(strArr[i]);
                }
                mLstShield = new List<int>(arr);
            }
            return mLstShield[0];
        }
    }
    /// <summary>
    /// Reads index 1, so the shield string needs at least two pieces.
    /// </summary>
    public int maxShield {
        get
        {
            if (mLstShield == null)
            {
                string[] strArr = shield.Split('|');
                int[] arr = new int[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = int.Parse(strArr[i]);
                }
                mLstShield = new List<int>(arr);
            }
            return mLstShield[1];
        }
    }
    public string point { get; set; }
    List<int> mLstPoint;//积分
    public int initialPoint {
        get
        {
            if (mLstPoint == null)
            {
                // A null point string throws NullReferenceException on the first read of either
                // point getter.
                string[] strArr = point.Split('|');
                int[] arr = new int[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = int.Parse(strArr[i]);
                }
                mLstPoint = new List<int>(arr);
            }
            return mLstPoint[0];
        }
    }
    public int maxPoint
    {
        get
        {
            if (mLstPoint == null)
            {
                string[] strArr = point.Split('|');
                int[] arr = new int[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = int.Parse(strArr[i]);
                }
                mLstPoint = new List<int>(arr);
            }
            return mLstPoint[1];
        }
    }
    public string gold { get; set; }
    List<int> mLstGold;//金币
    public int initialGold
    {
        get
        {
            if (mLstGold == null)
            {
                // '50|999' yields initialGold 50 and maxGold 999; int.Parse also accepts pieces
                // with leading or trailing spaces.
                string[] strArr = gold.Split('|');
                int[] arr = new int[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = int.Parse(strArr[i]);
                }
                mLstGold = new List<int>(arr);
            }
            return mLstGold[0];
        }
    }
    public int maxGold
    {
        get
        {
            if (mLstGold == null)
            {
                string[] strArr = gold.Split('|');
                int[] arr = new int[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = int.Parse(strArr[i]);
                }
                mLstGold = new List<int>(arr);
            }
            return mLstGold[1];
        }
    }
    #endregion
}

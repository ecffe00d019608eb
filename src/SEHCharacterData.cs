/*
 * Describes one character's movement tuning. Three speed tables arrive as '|'-separated strings
 * and become float lists on first read; each list is cached in its own private field, so later
 * reads reuse it. The jump, roll, magnet and super values are plain floats. Parsing uses the
 * invariant culture, so '0.5|1.25' reads the same on every device locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
/// <summary>
///SEH_Character_Data_
/// 角色数据
/// </summary>
public class SEHCharacterData : ConfigDataT<SEHCharacterData>
{
    private const string CONFIG_PATH = "Data/XML/SEH/SEHCharacterData";
    public static readonly string fileName;

    static SEHCharacterData()
    {
        fileName = CONFIG_PATH;
    }
    public SEHCharacterData()
    {
    }

    #region 属性

    public int id { get; set; }
    public string name { get; set; }
    public float fMoveSpeed { get; set; }
    public string strSideMoveSpeed { get; set; }
    List<float> mLstSideMoveSpeed;//侧向运动速度
    public List<float> pLstSideMoveSpeed
    {
        get
        {
            if (mLstSideMoveSpeed == null)
            {
                // Parsed only once: after the first read the list no longer follows
                // strSideMoveSpeed, so changing the string later has no effect. A null string
                // throws NullReferenceException, and an empty piece, such as the trailing one in
                // '1|2|', throws FormatException.
                string[] strArr = strSideMoveSpeed.Split('|');
                float[] arr = new float[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = float.Parse(strArr[i], CultureInfo.InvariantCulture);
                }
                mLstSideMoveSpeed = new List<float>(arr);
            }
            return mLstSideMoveSpeed;
        }
    }

    public string strRunAnimSpeed { get; set; }
    List<float> mLstRunAnimSpeed;//角色不同速度等级动画速度
    public List<float> pLstRunAnimSpeed
    {
        get
        {
            if (mLstRunAnimSpeed == null)
            {
                // Same scheme as the side speeds: '1|1.2|1.5' becomes [1, 1.2, 1.5], one entry per
                // piece.
                string[] strArr = strRunAnimSpeed.Split('|');
                float[] arr = new float[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = float.Parse(strArr[i], CultureInfo.InvariantCulture);
                }
                mLstRunAnimSpeed = new List<float>(arr);
            }
            return mLstRunAnimSpeed;
        }
    }

    public string strSpeedCoefficient { get; set; }
    List<float> mLstSpeedCoefficient;//加速系数
    public List<float> pLstSpeedCoefficient
    {
        get
        {
            if (mLstSpeedCoefficient == null)
            {
                // Callers get the cached list itself, so adding to or changing it alters what
                // every later read returns.
                string[] strArr = strSpeedCoefficient.Split('|');
                float[] arr = new float[strArr.Length];
                for (int i = 0; i < strArr.Length; i++)
                {
                    arr[i] = float.Parse(strArr[i], CultureInfo.InvariantCulture);
                }
                mLstSpeedCoefficient = new List<float>(arr);
            }
            return mLstSpeedCoefficient;
        }
    }

    public float  fNaturalDownSpeed { get; set; }//自然掉落速度
    public float fJumpUpSpeed { get; set; }//跳跃上升速度
    public float fJumpDownSpeed { get; set; }//跳跃下落速度
    public float fJumpRollSpeed { get; set; }//翻滚下落速度
    public float fRollTime { get; set; }//翻滚时间
    public float fMagnetTime { get; set; }//磁力旋转总时间
    public float fSuperTime { get; set; }//超级强化时间
    #endregion
}

/*
 * Lazily creates a single RoleNumberData on the first read of Instance. Construction loads the
 * Data/RoleNumberData table, and the getters look up per-id text and integers through GetProperty.
 * RefreshData reloads the same path on the existing instance.
 */
using UnityEngine;
/// <summary>
/// Role_Number_Data_
/// </summary>
public class RoleNumberData : IData
{
    public static readonly string fileName;
    static RoleNumberData instance;
    RoleNumberData()
    {
        InitData("Data/RoleNumberData");
    }

    public static RoleNumberData Instance
    {
        get
        {
            if (instance == null)
                instance = new RoleNumberData();
            return instance;
        }
    }

    #region override methods
    /// <summary>
    /// 刷新数据
    /// </summary>
    public void RefreshData()
    {
        InitData("Data/RoleNumberData");
    }

    // 获得对应的属性值

    public string GetName(int id)
    {
        return GetProperty("Name", id);
    }

    ///显示图片
    ///图片id
    public int GetRoloIconId(int id)
    {
        // int.Parse throws FormatException when the stored text is not an integer, so a blank
        // RoloIconId cell fails here instead of returning 0.
        return int.Parse(GetProperty("RoloIconId", id));
    }

    ///角色图片显示
    ///角色id
    public int GetPlayerIconId(int id)
    {
        return int.Parse(GetProperty("PlayerIconId", id));
    }
    #endregion
}

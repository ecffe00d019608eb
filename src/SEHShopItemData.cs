/*
 * Describes one shop item. The static constructor picks, once per run, between two data files
 * depending on SystemCaller's ShopNotGiving result. The itemPay string is split on '|' lazily: its
 * first piece gives the pay type and its second the pay count.
 */
using System;
using System.Collections.Generic;
/// <summary>
///SEH_Shop_Data_
/// 商店数据
/// </summary>
public class SEHShopItemData : ConfigDataT<SEHShopItemData>
{
    private const string CONFIG_PATH = "Data/XML/SEH/SEHShopItemData";
    private const string CONFIG_PATH_WO = "Data/XML/SEH/SEHShopItemDataWO";
    public static readonly string fileName;

    static SEHShopItemData()
    {
        // Only a result of exactly 1 selects the WO file. Since this runs once, later changes to
        // that result do not switch files.
        if (SingletonNoMono<SystemCaller>.Instance.ShopNotGiving() == 1)
        {
            fileName = CONFIG_PATH_WO;
        }
        else
        {
            fileName = CONFIG_PATH;
        }
    }
    public SEHShopItemData()
    {
    }
    #region 属性
    public string itemName { get; set; }
    public int itemNumber { get; set; }
    public bool repeat { get; set; }
    public int payCount { get; set; }
    public int type { get; set; }
    public Dictionary<int, int> itemData { get; set; }
    public string itemPay { get; set; }
    int mItemPayType;
    public int pItemPayType {
        get
        {
            // Zero doubles as the not-parsed marker, so an item whose pay type is 0 is split again
            // on every read.
            if (mItemPayType == 0)
            {
                string[] strArr = itemPay.Split('|');
                mItemPayType = int.Parse(strArr[0]);
            }
            return mItemPayType;
        }
    }
    float mItemPayCount;
    public float pItemPayCount
    {
        get
        {
            if (mItemPayCount == 0)
            {
                string[] strArr = itemPay.Split('|');
                // For '2|6.5' this yields 6.5; an itemPay with a single piece throws
                // IndexOutOfRangeException here.
                mItemPayCount = float.Parse(strArr[1]);
            }
            return mItemPayCount;
        }
    }
    #endregion
}

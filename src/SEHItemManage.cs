/*
 * Creates track items from layout data at offsets from a road piece's position and keeps every
 * created item in m_lstItem. Items, random props and coins all go through CreateItem, which also
 * records coin positions. AI points are only positioned, not instantiated. When called, Update
 * destroys items more than 15 units behind the player. RemoveNearbyPlayerItem and RemoveItem clear
 * items near the player or all of them. ClearItemData forgets the per-layout records so a new
 * layout can create its items again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 赛道物品管理：按布局创建物品、AI路点、随机道具和金币位置，移除玩家身后和身边的物品
/// </summary>
public class SEHItemManage
{
    private const string ITEM_PATH = "Prefabs/GameScene/Item/";
    private const float REMOVE_BEHIND_DIS = 15f;
    private const float NEARBY_DIS = 20f;
    private const int CREATE_PER_FRAME = 10;

    private List<GameObject> m_lstItem = new List<GameObject>();
    private List<SEHPointData> m_lstAIPoint = new List<SEHPointData>();
    private List<Vector3> m_lstCoinPos = new List<Vector3>();
    // 当前布局已创建的物品（每块路都会调用 DelayedCreateItem）
    private HashSet<SEHItemData> m_setCreatedItem = new HashSet<SEHItemData>();

    public List<SEHPointData> pLstAIPoint
    {
        get { return m_lstAIPoint; }
    }

    public List<Vector3> pLstCoinPos
    {
        get { return m_lstCoinPos; }
    }

    /// <summary>
    /// Reads "x,y,z" with the invariant culture. Empty or null gives zero, and fewer than three
    /// numbers throws.
    /// </summary>
    private static Vector3 ParseVector(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return Vector3.zero;
        }
        string[] parts = text.Split(',');
        return new Vector3(float.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture),
            float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture),
            float.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture));
    }

    public GameObject CreateItem(string name, string param)
    {
        // With no prefab, the error is logged and null is returned. Callers here check for null
        // before using the item.
        GameObject prefab = Resources.Load(ITEM_PATH + name) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("SEHItemManage: no item " + name);
            return null;
        }
        GameObject item = Object.Instantiate(prefab);
        item.name = name;
        SEHItemBase itemBase = item.GetComponent<SEHItemBase>();
        if (itemBase != null)
        {
            // param is set before Init so that Init can read it.
            itemBase.param = param;
            itemBase.Init();
        }
        m_lstItem.Add(item);
        return item;
    }

    private GameObject CreateItem(string name, string param, Vector3 pos, string angle)
    {
        GameObject item = CreateItem(name, param);
        if (item != null)
        {
            item.transform.position = pos;
            item.transform.eulerAngles = ParseVector(angle);
            // Any item whose name starts with "ItemCoin" also has its position recorded.
            if (name.StartsWith("ItemCoin"))
            {
                m_lstCoinPos.Add(pos);
            }
        }
        return item;
    }

    public void CreateAIPoint(List<SEHPointData> points, Vector3 roadPos)
    {
        if (points == null)
        {
            return;
        }
        for (int i = 0; i < points.Count; i++)
        {
            // Each point's pos is an offset from the road. The data objects themselves are updated
            // and kept, not copied.
            points[i].SetPos(roadPos + ParseVector(points[i].pos));
            m_lstAIPoint.Add(points[i]);
        }
    }

    public void CreateRandProp(List<SEHRandPropData> props, Vector3 roadPos)
    {
        if (props == null || props.Count == 0)
        {
            return;
        }
        // One prop is chosen uniformly; the integer Random.Range excludes its upper bound.
        SEHRandPropData prop = props[Random.Range(0, props.Count)];
        CreateItem(prop.name, string.Empty, roadPos + ParseVector(prop.pos), prop.angle);
    }

    /// <summary>
    /// A coroutine, so it does nothing until the caller runs it. It yields after the items at
    /// indices 9, 19, 29 and so on, so at most ten items are created per frame.
    /// </summary>
    public IEnumerator DelayedCreateItem(List<SEHItemData> items, Vector3 roadPos)
    {
        if (items == null)
        {
            yield break;
        }
        for (int i = 0; i < items.Count; i++)
        {
            // An item already created for this layout is skipped, even when another road piece
            // lists it. Skipped items still count toward the ten per frame.
            if (!m_setCreatedItem.Add(items[i]))
            {
                continue;
            }
            CreateItem(items[i].name, items[i].param, roadPos + ParseVector(items[i].pos), items[i].angle);
            if (i % CREATE_PER_FRAME == CREATE_PER_FRAME - 1)
            {
                yield return null;
            }
        }
    }

    public void Update()
    {
        SEHCharacter player = SEHCharacterManager.Instance.pPlayer;
        if (player == null)
        {
            return;
        }
        float playerZ = player.transform.position.z;
        for (int i = m_lstItem.Count - 1; i >= 0; i--)
        {
            // Objects destroyed elsewhere compare equal to null in Unity and are simply dropped
            // from the list.
            if (m_lstItem[i] == null)
            {
                m_lstItem.RemoveAt(i);
            }
            else if (m_lstItem[i].transform.position.z < playerZ - REMOVE_BEHIND_DIS)
            {
                Object.Destroy(m_lstItem[i]);
                m_lstItem.RemoveAt(i);
            }
        }
        // Coin positions are pruned at the same distance.
        m_lstCoinPos.RemoveAll(pos => pos.z < playerZ - REMOVE_BEHIND_DIS);
    }

    /// <summary>
    /// 清除当前布局的数据（AI路点、金币位置）
    /// </summary>
    public void ClearItemData()
    {
        // Only records are cleared; objects already created stay.
        m_lstAIPoint.Clear();
        m_lstCoinPos.Clear();
        m_setCreatedItem.Clear();
    }

    /// <summary>
    /// 移除玩家前方附近的物品（受伤或复活后）
    /// </summary>
    public void RemoveNearbyPlayerItem()
    {
        SEHCharacter player = SEHCharacterManager.Instance.pPlayer;
        if (player == null)
        {
            return;
        }
        Vector3 playerPos = player.transform.position;
        for (int i = m_lstItem.Count - 1; i >= 0; i--)
        {
            // Both sides of the player count: with the player at z 100, non-coin items with z
            // between 80 and 120 are destroyed.
            if (m_lstItem[i] != null && Mathf.Abs(m_lstItem[i].transform.position.z - playerPos.z) < NEARBY_DIS && !m_lstItem[i].name.StartsWith("ItemCoin"))
            {
                Object.Destroy(m_lstItem[i]);
                m_lstItem.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// 销毁所有物品
    /// </summary>
    public void RemoveItem()
    {
        for (int i = 0; i < m_lstItem.Count; i++)
        {
            if (m_lstItem[i] != null)
            {
                Object.Destroy(m_lstItem[i]);
            }
        }
        m_lstItem.Clear();
        // ClearItemData also runs, so a fresh layout can create items that were created before.
        ClearItemData();
    }

    public void ChangeShaderOffset(Vector3 offset)
    {
        for (int i = 0; i < m_lstItem.Count; i++)
        {
            // Destroyed items and items without SEHItemBase are skipped.
            SEHItemBase itemBase = m_lstItem[i] != null ? m_lstItem[i].GetComponent<SEHItemBase>() : null;
            if (itemBase != null)
            {
                itemBase.ChangeShaderOffset(offset);
            }
        }
    }
}

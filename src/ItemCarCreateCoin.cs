/*
 * Spawns a row of moving coins as children on the first Init and returns the materials of their
 * inner renderers, caching the list for later calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemCarCreateCoin : MonoBehaviour
{
    private List<Material> m_lstCoinMaterial = new List<Material>();

    public Vector3 firstPos;
    public float dis;
    public int count;

    public List<Material> Init()
    {
        if (m_lstCoinMaterial.Count == 0)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject _obj = GameObject.Instantiate(Resources.Load("Prefabs/GameScene/Item/ItemMoveCoin")) as GameObject;
                _obj.name = "ItemMoveCoin";
                _obj.transform.parent = transform;
                // Coins are spaced dis apart along local z: firstPos z 0, dis 2 and count 3 give z
                // 0, 2 and 4.
                _obj.transform.localPosition = new Vector3(firstPos.x, firstPos.y, firstPos.z + i * dis);
                MeshRenderer _mr = _obj.transform.Find("ItemMoveCoin").GetComponent<MeshRenderer>();
                m_lstCoinMaterial.Add(_mr.material);
            }
        }
        return m_lstCoinMaterial;
    }

    void Start()
    {

    }

    void Update()
    {

    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 赛道物品基类
/// </summary>
public class SEHItemBase : MonoBehaviour
{
    public string param;
    protected List<Material> m_lstMaterial = new List<Material>();

    public virtual void Init()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Trigger(Vector3 dis)
    {
    }

    public virtual void ChangeShaderOffset(Vector3 offset)
    {
        for (int i = 0; i < m_lstMaterial.Count; i++)
        {
            m_lstMaterial[i].SetVector("_QOffset", offset);
        }
    }
}

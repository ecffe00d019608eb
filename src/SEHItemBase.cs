/*
 * Base for track items. Each frame, when a player exists, Update passes the vector from player to
 * item to the virtual Trigger.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 赛道物品基类：每帧把与玩家的距离交给Trigger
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
        SEHCharacter player = SEHCharacterManager.Instance.pPlayer;
        if (player != null)
        {
            Trigger(transform.position - player.transform.position);
        }
    }

    public virtual void Trigger(Vector3 dis)
    {
    }

    public virtual void ChangeShaderOffset(Vector3 offset)
    {
        for (int i = 0; i < m_lstMaterial.Count; i++)
        {
            // Writes the same offset into the _QOffset shader property of each material in the
            // list.
            m_lstMaterial[i].SetVector("_QOffset", offset);
        }
    }
}

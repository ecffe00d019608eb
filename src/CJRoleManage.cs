/*
 * Keeps one model for each role id as a hidden child of this object and tracks the current role as
 * an index into ROLE_NAMES. Init builds the models and must run before anything that shows or
 * animates them. ActiveModel, MoveLeft and MoveRight only change the index. ShowCurModel then
 * makes that one model active, and the animation calls act on its Animator.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主界面角色旋转木马：每个角色一个模型（Prefabs/MSHero/&lt;id&gt;），按解锁表顺序排列
/// </summary>
public class CJRoleManage : MonoBehaviour
{
    // 与 SEHPlayerData.pPlayerUnLock 的顺序一致
    private static readonly string[] ROLE_NAMES = { "1101", "2101", "3101", "4101", "5101" };

    /// <summary>
    /// Entry i belongs to ROLE_NAMES[i]; Init keeps that order, and every index lookup depends on
    /// it.
    /// </summary>
    private List<GameObject> m_lstModel = new List<GameObject>();
    private int m_iCurIndex;

    public void Init()
    {
        for (int i = 0; i < ROLE_NAMES.Length; i++)
        {
            GameObject prefab = Resources.Load("Prefabs/MSHero/" + ROLE_NAMES[i]) as GameObject;
            // A missing prefab gives an empty object, so the list still has one entry per role and
            // the indices stay aligned.
            GameObject model = prefab != null ? Instantiate(prefab) : new GameObject();
            model.name = ROLE_NAMES[i];
            model.transform.parent = transform;
            model.transform.localPosition = Vector3.zero;
            model.SetActive(false);
            m_lstModel.Add(model);
        }
    }

    public void ActiveModel(string modelName)
    {
        m_iCurIndex = GetCurID(modelName);
        ShowCurModel();
    }

    public int GetCurID()
    {
        return m_iCurIndex;
    }

    public int GetCurID(string modelName)
    {
        // An unknown name gives IndexOf -1, which Max turns into 0, so the first role is used.
        return System.Math.Max(0, System.Array.IndexOf(ROLE_NAMES, modelName));
    }

    public string GetCurModelName()
    {
        return ROLE_NAMES[m_iCurIndex];
    }

    public void ShowCurModel()
    {
        for (int i = 0; i < m_lstModel.Count; i++)
        {
            m_lstModel[i].SetActive(i == m_iCurIndex);
        }
    }

    public void HideAllModel()
    {
        for (int i = 0; i < m_lstModel.Count; i++)
        {
            m_lstModel[i].SetActive(false);
        }
    }

    public void MoveRight()
    {
        // Moving does not show anything; call ShowCurModel afterwards. Moving right from index 4
        // wraps to 0.
        m_iCurIndex = (m_iCurIndex + 1) % ROLE_NAMES.Length;
    }

    public void MoveLeft()
    {
        // Adding the length before the modulo keeps the result non-negative: from index 0, (0 + 5
        // - 1) % 5 = 4.
        m_iCurIndex = (m_iCurIndex + ROLE_NAMES.Length - 1) % ROLE_NAMES.Length;
    }

    public void PlayerAnimIdle()
    {
        PlayAnim("Idle");
    }

    public void PlayerAnimShow()
    {
        PlayAnim("Show");
    }

    public void PlayerAnimStand()
    {
        PlayAnim("Stand");
    }

    private void PlayAnim(string stateName)
    {
        // Before Init the list is empty, so nothing is played.
        Animator animator = m_lstModel.Count > 0 ? m_lstModel[m_iCurIndex].GetComponentInChildren<Animator>() : null;
        if (animator)
        {
            animator.Play(stateName);
        }
    }
}

/*
 * Road piece that counts the seconds since its last ResetTime. DestoryLogic hides it once that
 * time reaches ten seconds and reports whether it did.
 */
using UnityEngine;

/// <summary>
/// 路段：跑过后隐藏，再次创建同名路段时复用
/// </summary>
public class SEHRoadBase : MonoBehaviour
{
    private const float DESTROY_TIME = 10f;

    public Vector3 roadShaderOffset;

    private float m_fTime;

    void Update()
    {
        m_fTime += Time.deltaTime;
    }

    /// <summary>
    /// 玩家身后的路段：放置够久就隐藏，留给 CreateRoad 复用；隐藏了一块返回true
    /// </summary>
    public bool DestoryLogic()
    {
        // An already hidden piece returns false, so each hide is reported once.
        if (!gameObject.activeSelf || m_fTime < DESTROY_TIME)
        {
            return false;
        }
        gameObject.SetActive(false);
        return true;
    }

    public void ResetTime()
    {
        m_fTime = 0;
    }
}

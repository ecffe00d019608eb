using UnityEngine;

/// <summary>
/// 路段：跑过后一段时间销毁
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

    public bool DestoryLogic()
    {
        return m_fTime >= DESTROY_TIME;
    }

    public void ResetTime()
    {
        m_fTime = 0;
    }
}

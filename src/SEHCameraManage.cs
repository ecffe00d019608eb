/*
 * Camera helper on a scene object, reached through Instance. Normally SmoothFollow drives the
 * camera. CallStartDieMove stops running coroutines, disables following and glides the camera to a
 * fixed offset, while the shake methods jitter the position each frame. ResetCameraPos stops all
 * coroutines and re-enables following.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏镜头：跟随玩家（SmoothFollow），死亡时移动，碰撞时震动
/// </summary>
public class SEHCameraManage : MonoBehaviour
{
    private static SEHCameraManage mInstance;

    private SmoothFollow m_SmoothFollow;
    private Vector3 m_vecShake;

    public static SEHCameraManage Instance
    {
        get { return mInstance; }
    }

    public SmoothFollow pSmoothFollow
    {
        get
        {
            if (m_SmoothFollow == null)
            {
                m_SmoothFollow = GetComponent<SmoothFollow>();
            }
            return m_SmoothFollow;
        }
    }

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    public void ResetCameraPos()
    {
        StopAllCoroutines();
        pSmoothFollow.enabled = true;
    }

    public void CallStartDieMove(CameraMove move)
    {
        StopAllCoroutines();
        StartCoroutine(DieMove(move));
    }

    private IEnumerator DieMove(CameraMove move)
    {
        pSmoothFollow.enabled = false;
        // FlySky pulls back further, 3 up and 3 back, than the other moves, which go 1 up and 1.5
        // back.
        Vector3 offset = move == CameraMove.FlySky ? new Vector3(0, 3f, -3f) : new Vector3(0, 1f, -1.5f);
        Vector3 target = transform.position + offset;
        for (float t = 0; t < 1f; t += Time.deltaTime)
        {
            // Lerping from the current position with a growing t closes the gap faster as time
            // passes. The loop lasts about one second.
            transform.position = Vector3.Lerp(transform.position, target, t);
            yield return null;
        }
    }

    public void ColWallShake()
    {
        StartCoroutine(Shake(0.3f, 0.2f));
    }

    public void HurtShake()
    {
        StartCoroutine(Shake(0.2f, 0.1f));
    }

    private IEnumerator Shake(float time, float range)
    {
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            Vector3 offset = new Vector3(Random.Range(-range, range), Random.Range(-range, range), 0);
            // Last frame's offset is removed before the new one is added, so shakes do not
            // accumulate. The last offset is removed after the loop.
            transform.position = transform.position - m_vecShake + offset;
            m_vecShake = offset;
            yield return null;
        }
        transform.position = transform.position - m_vecShake;
        m_vecShake = Vector3.zero;
    }
}

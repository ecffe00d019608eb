/*
 * A coin that, once given a target, eases toward it each frame and snaps onto it when it is within
 * 0.05 units.
 */
using UnityEngine;

/// <summary>
/// 会飞向指定位置的金币（对手掉落的金币）
/// </summary>
public class ItemMoveCoin : SEHItemBase
{
    private const float MOVE_SPEED = 10f;

    private bool m_bIsMove;
    private Vector3 m_vecTarget;

    public void ChangeMoveAssignBehavior(Vector3 target)
    {
        m_vecTarget = target;
        m_bIsMove = true;
    }

    public override void Update()
    {
        base.Update();
        if (m_bIsMove)
        {
            // Moving a fixed fraction of the remaining gap each frame slows the coin near the
            // target. At 60 fps the fraction is 10/60, about 0.17.
            transform.position = Vector3.Lerp(transform.position, m_vecTarget, Mathf.Min(1f, Time.deltaTime * MOVE_SPEED));
            if (Vector3.Distance(transform.position, m_vecTarget) < 0.05f)
            {
                transform.position = m_vecTarget;
                m_bIsMove = false;
            }
        }
    }
}

/*
 * Base for animation state handlers. Subclasses override Execute and Exit, which do nothing here,
 * and share the animator, character and exit-time fields.
 */
using UnityEngine;

/// <summary>
/// 动画状态机基类：动画状态播完时退出
/// </summary>
public abstract class AnimationBase
{
    protected string mAnimationName;
    protected int mStateInfo;
    protected float mExitTime = 1f;
    protected bool mFSMFlag;
    protected Animator mBaseAnimator;
    protected SEHCharacter mCharacter;

    public virtual void Execute(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public virtual void Exit()
    {
    }
}

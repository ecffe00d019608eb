/*
 * Finishes a tracked animator state once its clip passes mExitTime in the matching state. It then
 * unregisters from AnimatorFSMManager and resets the trigger. The idle subclass only supplies the
 * trigger name and hash.
 */
using UnityEngine;

public class SEHAnimationBase : AnimationBase 
{
	public override void Execute(Animator animator,AnimatorStateInfo stateInfo,int layerIndex)
	{
		if(stateInfo.normalizedTime >= mExitTime && mStateInfo == stateInfo.shortNameHash)
		{
			Exit();
		}
	}
	public override void Exit()
	{
		// Clearing mFSMFlag first means any later call does nothing.
		if(mFSMFlag)
		{
			mFSMFlag = false;
			AnimatorFSMManager.Instance.UnRegisterNotify(this);
			if(mBaseAnimator)
			{
				mBaseAnimator.ResetTrigger(mAnimationName);
			}
		}
	}
}

public class SEHIdle_FSM : SEHAnimationBase 
{
	public SEHIdle_FSM()
	{
		mAnimationName = "IdleTrigger";
		mStateInfo = CJAnimatorNameDefine.Idle;
	}
}

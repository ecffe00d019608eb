/*
 * Left-move state whose Exit override repeats the base steps: it clears the flag, unregisters, and
 * resets LeftTrigger.
 */
using UnityEngine;

public class SEHLeft_FSM : SEHAnimationBase 
{
	public SEHLeft_FSM()
	{
		mAnimationName = "LeftTrigger";
		mStateInfo = CJAnimatorNameDefine.Left;
	}
	public override void Exit()
	{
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

/*
 * Right-move state whose Exit override repeats the base steps: it clears the flag, unregisters,
 * and resets RightTrigger.
 */
using UnityEngine;

public class SEHRight_FSM : SEHAnimationBase 
{
	public SEHRight_FSM()
	{
		mAnimationName = "RightTrigger";
		mStateInfo = CJAnimatorNameDefine.Right;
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

/*
 * Exits like the base class, but after resetting HeadBack1Trigger it also sets the character's
 * behavior status to Run.
 */
using UnityEngine;

public class SEHHeadBack1_FSM : SEHAnimationBase 
{
	public SEHHeadBack1_FSM()
	{
		mAnimationName = "HeadBack1Trigger";
		mStateInfo = CJAnimatorNameDefine.HeadBack1;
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
			// This needs mCharacter and its pCharacterLogic to be set.
			mCharacter.pCharacterLogic.SetBehaviorStatus(ESEHCharacterMotion.Run);
		}
	}
}

/*
 * Exits like the base class, then sets the character's behavior status to Run, but only while the
 * player is not dead.
 */
using UnityEngine;

public class SEHHurt_FSM : SEHAnimationBase 
{
	public SEHHurt_FSM()
	{
		mAnimationName = "HurtTrigger";
		mStateInfo = CJAnimatorNameDefine.Hurt;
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
			// When the player is dead, the status is left as it is.
			if(!mCharacter.pCharacterLogic.IsPlayerDie())
			{
                mCharacter.pCharacterLogic.SetBehaviorStatus(ESEHCharacterMotion.Run);
			}
	    }
	}
}

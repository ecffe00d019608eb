/*
 * Binds RollTrigger to the Roll state hash; exit logic is inherited.
 */
using UnityEngine;

public class SEHRoll_FSM : SEHAnimationBase 
{
	public SEHRoll_FSM()
	{
		mAnimationName = "RollTrigger";
		mStateInfo = CJAnimatorNameDefine.Roll;
	}
}

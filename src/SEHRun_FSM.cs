/*
 * Binds RunTrigger to the Run state hash; exit logic is inherited.
 */
using UnityEngine;

public class SEHRun_FSM : SEHAnimationBase 
{
	public SEHRun_FSM()
	{
		mAnimationName = "RunTrigger";
		mStateInfo = CJAnimatorNameDefine.Run; 
	}
}

/*
 * Binds ShowTrigger to the Show state hash; exit logic is inherited.
 */
using UnityEngine;

public class SEHShow_FSM : SEHAnimationBase 
{
	public SEHShow_FSM()
	{
		mAnimationName = "ShowTrigger";
		mStateInfo = CJAnimatorNameDefine.Show;
	}
}

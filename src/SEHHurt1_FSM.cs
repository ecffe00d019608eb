/*
 * Binds Hurt1Trigger to the Hurt1 state hash; exit logic is inherited.
 */
using UnityEngine;

public class SEHHurt1_FSM : SEHAnimationBase 
{
	public SEHHurt1_FSM()
	{
		mAnimationName = "Hurt1Trigger";
		mStateInfo = CJAnimatorNameDefine.Hurt1;
	}
}

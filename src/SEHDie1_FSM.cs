/*
 * Binds Die1Trigger to the Die1 state hash; exit logic is inherited.
 */
using UnityEngine;

public class SEHDie1_FSM : SEHAnimationBase {

	public SEHDie1_FSM()
	{
		mAnimationName = "Die1Trigger";
		mStateInfo = CJAnimatorNameDefine.Die1;
	}
}

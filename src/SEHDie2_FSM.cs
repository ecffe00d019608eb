/*
 * Binds Die2Trigger to the Die2 state hash; exit logic is inherited.
 */
using UnityEngine;

public class SEHDie2_FSM : SEHAnimationBase {

	public SEHDie2_FSM()
	{
		mAnimationName = "Die2Trigger";
		mStateInfo = CJAnimatorNameDefine.Die2;
	}
}

/*
 * Binds DropTrigger to the Drop state hash; exit logic is inherited.
 */
using UnityEngine;

public class SEHDrop_FSM : SEHAnimationBase
{
	public SEHDrop_FSM()
	{
		mAnimationName = "DropTrigger";
		mStateInfo = CJAnimatorNameDefine.Drop;
	}
}

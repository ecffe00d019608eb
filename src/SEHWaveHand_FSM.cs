/*
 * Binds WaveHandTrigger to the WaveHand state hash; exit logic is inherited.
 */
using UnityEngine;

public class SEHWaveHand_FSM : SEHAnimationBase 
{
	public SEHWaveHand_FSM()
	{
		mAnimationName = "WaveHandTrigger";
		mStateInfo = CJAnimatorNameDefine.WaveHand;
	}
}

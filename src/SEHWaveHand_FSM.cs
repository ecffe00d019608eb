using UnityEngine;

public class SEHWaveHand_FSM : SEHAniamtionBase 
{
	public SEHWaveHand_FSM()
	{
		mAnimationName = "WaveHandTrigger";
		mStateInfo = CJAnimatorNameDefine.WaveHand;
	}
}

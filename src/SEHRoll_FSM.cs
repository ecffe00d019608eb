using UnityEngine;

public class SEHRoll_FSM : SEHAniamtionBase 
{
	public SEHRoll_FSM()
	{
		mAnimationName = "RollTrigger";
		mStateInfo = CJAnimatorNameDefine.Roll;
	}
}

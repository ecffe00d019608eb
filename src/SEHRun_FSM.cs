using UnityEngine;

public class SEHRun_FSM : SEHAniamtionBase 
{
	public SEHRun_FSM()
	{
		mAnimationName = "RunTrigger";
		mStateInfo = CJAnimatorNameDefine.Run; 
	}
}

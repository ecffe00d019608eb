using UnityEngine;

public class SEHShow_FSM : SEHAniamtionBase 
{
	public SEHShow_FSM()
	{
		mAnimationName = "ShowTrigger";
		mStateInfo = CJAnimatorNameDefine.Show;
	}
}

using UnityEngine;

public class SEHDie2_FSM : SEHAniamtionBase {

	public SEHDie2_FSM()
	{
		mAnimationName = "Die2Trigger";
		mStateInfo = CJAnimatorNameDefine.Die2;
	}
}

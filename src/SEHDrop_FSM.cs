using UnityEngine;

public class SEHDrop_FSM : SEHAniamtionBase
{
	public SEHDrop_FSM()
	{
		mAnimationName = "DropTrigger";
		mStateInfo = CJAnimatorNameDefine.Drop;
	}
}

/*
 * Three jump states that differ only in the trigger they reset and the state hash they watch; all
 * exit handling comes from SEHAnimationBase.
 */
using UnityEngine;

public class SEHJump1_FSM : SEHAnimationBase 
{
	public SEHJump1_FSM()
	{
		mAnimationName = "Jump1Trigger";
		mStateInfo = CJAnimatorNameDefine.Jump1;
	}
}

public class SEHJump2_FSM : SEHAnimationBase 
{
	public SEHJump2_FSM()
	{
		mAnimationName = "Jump2Trigger";
		mStateInfo = CJAnimatorNameDefine.Jump2;
	}
}

public class SEHJump3_FSM : SEHAnimationBase 
{
	public SEHJump3_FSM()
	{
		mAnimationName = "Jump3Trigger";
		mStateInfo = CJAnimatorNameDefine.Jump3;
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 动画状态机管理：已注册的状态机每帧执行
/// </summary>
public class AnimatorFSMManager : SingletonNoMono<AnimatorFSMManager>
{
    private List<AnimationBase> mList = new List<AnimationBase>();

    public void RegisterNotify(AnimationBase fsm, Animator animator, SEHCharacter character)
    {
        fsm.Enter(animator, character);
        if (!mList.Contains(fsm))
        {
            mList.Add(fsm);
        }
    }

    public void UnRegisterNotify(AnimationBase fsm)
    {
        mList.Remove(fsm);
    }

    public void Update(Animator animator)
    {
        foreach (AnimationBase fsm in mList.ToArray())
        {
            fsm.Execute(animator, animator.GetCurrentAnimatorStateInfo(0), 0);
        }
    }
}

/// <summary>
/// 动画状态机管理。状态类（SEH*_FSM）在Unity里是动画状态上的行为，这里不运行它们：
/// 受伤、回头动画的结束由角色逻辑自己检查（SEHCharacterAnimator.ResetHurtTo/ResetHeadBackTo），其余状态退出时只复位触发器
/// </summary>
public class AnimatorFSMManager : SingletonNoMono<AnimatorFSMManager>
{
    /// <summary>
    /// Has no effect, because state behaviours are not tracked here and so there is nothing to
    /// remove.
    /// </summary>
    public void UnRegisterNotify(AnimationBase fsm)
    {
    }
}

/*
 * Hashes each animation state name once, when the class is initialised, so the states can be
 * compared or triggered by int instead of by string.
 */
using UnityEngine;

/// <summary>
/// 动画状态名的哈希
/// </summary>
public static class CJAnimatorNameDefine
{
    /// <summary>
    /// Animator.StringToHash gives the same int for the same string, so each value matches only a
    /// controller state with exactly this name. Renaming a state in the controller without changing
    /// the string here breaks the match.
    /// </summary>
    public static readonly int Idle = Animator.StringToHash("Idle");
    public static readonly int Run = Animator.StringToHash("Run");
    public static readonly int Jump1 = Animator.StringToHash("Jump1");
    public static readonly int Jump2 = Animator.StringToHash("Jump2");
    public static readonly int Jump3 = Animator.StringToHash("Jump3");
    public static readonly int Die1 = Animator.StringToHash("Die1");
    public static readonly int Die2 = Animator.StringToHash("Die2");
    public static readonly int Hurt = Animator.StringToHash("Hurt");
    public static readonly int Hurt1 = Animator.StringToHash("Hurt1");
    public static readonly int HeadBack1 = Animator.StringToHash("HeadBack1");
    public static readonly int WaveHand = Animator.StringToHash("WaveHand");
    public static readonly int Show = Animator.StringToHash("Show");
    public static readonly int Roll = Animator.StringToHash("Roll");
    public static readonly int Left = Animator.StringToHash("Left");
    public static readonly int Right = Animator.StringToHash("Right");
    public static readonly int Drop = Animator.StringToHash("Drop");
}

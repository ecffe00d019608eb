/*
 * Wraps a Unity Animator and turns EPlayerAnimator values into trigger calls. PlayAnim clears the
 * previous trigger, then maps the value to a state name and a trigger name. Lateral moves always
 * fire their trigger; other values fire only when that state is not already playing on the base
 * layer. The Reset*To methods are called repeatedly to run a callback near the end of the Hurt or
 * HeadBack1 state.
 */
using UnityEngine;

public class SEHCharacterAnimator
{    
    private Animator mAnimator;

    /// <summary>
    /// Trigger fired by the last PlayAnim call, kept so the next call can clear it if it was never
    /// consumed.
    /// </summary>
    private string m_strLastTrigger;

	public SEHCharacterAnimator()
    {     
    }

    public void SetData(Animator _animator)
    {
        mAnimator = _animator;
    }

    public void PlayAnim(EPlayerAnimator _playerAnim)
    {
        // Clearing the old trigger stops a stale one from firing a transition after a newer
        // request.
        if (!string.IsNullOrEmpty(m_strLastTrigger))
        {
            mAnimator.ResetTrigger(m_strLastTrigger);
        }
        string animName = string.Empty;
        string strTrigger = string.Empty;
        bool IsNotRandBak = false;
        switch (_playerAnim)
        {
            case EPlayerAnimator.Run:
                animName = "Run";
                strTrigger = animName + "Trigger";
                break;
            case EPlayerAnimator.Jump:
                animName = RandJumpName();
                strTrigger = animName + "Trigger";
                break;
            // State and trigger names differ here: Roll plays the Down state through RollTrigger.
            case EPlayerAnimator.Roll:
                animName = "Down";
                strTrigger = "RollTrigger";
                break;
            case EPlayerAnimator.RollDrop:
                animName = "Drop";
                strTrigger = "DropTrigger";
                break;
            case EPlayerAnimator.LMove:
                animName = "Left";
                strTrigger = "LeftTrigger";
                IsNotRandBak = true;
                break;
            
            case EPlayerAnimator.RMove:
                animName = "Right";
                strTrigger = "RightTrigger";
                IsNotRandBak = true;
                break;
            case EPlayerAnimator.Die1:
                animName = "Die1";
                strTrigger = "Die1Trigger";
                break;
            case EPlayerAnimator.Die2:
                animName = "Die2";
                strTrigger = "Die2Trigger";
                break;
            case EPlayerAnimator.Drop:
                animName = "Drop";
                strTrigger = "DropTrigger";
                break;
            case EPlayerAnimator.Hurt:
                animName = "Hurt";
                strTrigger = "HurtTrigger";
                break;
            case EPlayerAnimator.Hurt1:
                animName = "Hurt1";
                strTrigger = "Hurt1Trigger";
                break;
            case EPlayerAnimator.HeadBack1:
                animName = "HeadBack1";
                strTrigger = "HeadBack1Trigger";
                break;
            case EPlayerAnimator.WaveHand:
                animName = "Interaction";
                strTrigger = "WaveHandTrigger";
                break;
                
        } 
        AnimatorStateInfo info = mAnimator.GetCurrentAnimatorStateInfo(0);
        // Left and right moves reset and then set their trigger, so they restart every time. Other
        // values fire only if layer 0 is not already in that state, so repeated calls do not
        // restart them.
        if (IsNotRandBak)
        {
            mAnimator.ResetTrigger(strTrigger);
            mAnimator.SetTrigger(strTrigger);
        }
        else if (!info.IsName(animName))
        {
            mAnimator.SetTrigger(strTrigger);
        }
        m_strLastTrigger = strTrigger;
    }

    public void ResetHurtTo(CallBack _callBack)
    {
        AnimatorStateInfo info = mAnimator.GetCurrentAnimatorStateInfo(0);
        // The callback runs on every call made once Hurt has reached 95% of its cycle, so repeated
        // polling may run it more than once.
        if (info.IsName("Hurt") && info.normalizedTime >= 0.95f)
        {
            if (_callBack != null)
            {
                _callBack();
            }
        }
    }

    public void ResetHeadBackTo(CallBack _callBack)
    {
        AnimatorStateInfo info = mAnimator.GetCurrentAnimatorStateInfo(0);
        if (info.IsName("HeadBack1") && info.normalizedTime >= 0.95f)
        {
            if (_callBack != null)
            {
                _callBack();
            }
        }
    }

    private string RandJumpName()
    {
        string strJump = string.Empty;
        // Integer Range gives 0 to 99: below 60 picks Jump1 (60%), 60 to 79 picks Jump2 (20%), and
        // 80 to 99 picks Jump3 (20%).
        int jumpProbab = Random.Range(0, 100);
        if (jumpProbab < 60)
        {
            strJump = "Jump1";
        }
        else if (jumpProbab < 80)
        {
            strJump = "Jump2";
        }
        else
        {
            strJump = "Jump3";
        }
        return strJump;
    }

    public delegate void CallBack();
}

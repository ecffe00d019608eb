/*
 * When the pointer clicks the object, plays a button sound and then calls every handler bound to
 * onClick, passing the button's GameObject. The sound is looked up by the enum value's name and is
 * skipped for None.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 按钮：点击时回调onClick并播放按钮音效
/// </summary>
public class UIButton : UIImage, IPointerClickHandler
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    private EAudio_UIBtn mDefaultAudio = EAudio_UIBtn.Button;

    public EAudio_UIBtn pDefaultAudio
    {
        get { return mDefaultAudio; }
        set { mDefaultAudio = value; }
    }

    public void OnBindEventClick(VoidDelegate callback)
    {
        onClick += callback;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (mDefaultAudio != EAudio_UIBtn.None)
        {
            SEHAudioManager.Instance.PlayAudio(mDefaultAudio.ToString(), false, true, AudioType.Sound);
        }
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}

/*
 * Runs a pause dialog: showing it sets Time.timeScale to 0 and hiding restores it to 1. Yes
 * reports the level as failed, returns to the GSMain state and tells SEHGuideManage that the game
 * was left midway. No resumes play through SEHRunningPanel. Both buttons share one click handler,
 * which tells them apart by GameObject.
 */
using UnityEngine;

public class SEHStopPanel : UIBoxBase
{
    UIButton btnYes;
    UIButton btnNo;
    UIImage imageText;

    protected override void OnCreate()
    {
        base.OnCreate();

        btnYes = GetElement<UIButton>("ButtonYes");
        btnYes.pDefaultAudio = EAudio_UIBtn.Button2;
        btnYes.OnBindEventClick(ButtonClick);
        btnNo = GetElement<UIButton>("ButtonNo");
        btnNo.pDefaultAudio = EAudio_UIBtn.Button2;
        btnNo.OnBindEventClick(ButtonClick);
        imageText = GetElement<UIImage>("Text");
        VersionChange();
    }

    /// <summary>
    /// When LanguageSelect() returns 1, swaps the button and text sprites for _us versions and
    /// resizes the text to its new sprite; any other value keeps the prefab sprites.
    /// </summary>
    void VersionChange() {
        string imagePath = "Image/SEHStopPanel/";

        switch (SingletonNoMono<SystemCaller>.Instance.LanguageSelect())
        {
            case 1:
                btnYes.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(imagePath + "ztjm_6_us"));
                btnNo.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(imagePath + "ztjm_5_us"));
                imageText.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(imagePath + "ztjm_1_us"));
                imageText.image.SetNativeSize();
                break;
            default:
                break;
        }
       
    }

    protected override void OnShow()
    {
        base.OnShow();
        // A time scale of zero halts time-scaled updates and timed waits while the dialog is up.
        Time.timeScale = 0;
    }

    protected override void OnHide()
    {
        base.OnHide();
        Time.timeScale = 1;
    }

    void ButtonClick(GameObject _obj)
    {
        if (_obj == btnYes.gameObject)
        {
            Hide();
            SingletonNoMono<SystemCaller>.Instance.FailLevel("Fail");
            GameStateManager.Instance.ChangeGS<GSMain>();
            SEHGuideManage.Instance.GameQuitMidway();// 中途退出游戏
        }
        else if (_obj == btnNo.gameObject)
        {
            Hide();
            SingletonNoMono<SystemCaller>.Instance.OnEvent("interrupt", "resume", "1");
            // The running panel is fetched or created and, if one is returned, shown and put into
            // StarReviveSlowMotion.
            SEHRunningPanel p = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHRunningPanel>();
            if (null!= p)
            {
                p.Show();
                p.StarReviveSlowMotion();
            }
        }
    }
}

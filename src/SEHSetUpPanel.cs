/*
 * Runs the settings screen. OnCreate caches the buttons and images, fills the about text from
 * SystemCaller, and shows the music and sound toggles from the saved player strings, where "1"
 * means on and any other value means off. VersionChange then swaps the sprites when language 1 is
 * selected. ButtonClick handles every button: Close restores the main layout and returns to
 * SEHMainPanel, About switches to the info view, and Music and Sound flip their saved flag, update
 * the icons and save at once.
 */
using UnityEngine;

public class SEHSetUpPanel : UIBoxBase
{
    private UIButton btnClose; 
    private UIButton btnAbout;
    private UIButton btnMusic;
    private UIButton btnSound;

    private UIImage MusicClose;
    private UIImage MusicOpen;
    private UIImage SoundClose;
    private UIImage SoundOpen;
    private UIImage Title;
    private UIImage AboutTitle;
    private UIText AboutText;

    private UIImage TitleText;

    protected override void OnCreate()
    {
        base.OnCreate();

        btnClose = GetElement<UIButton>("Panel/Close");//关闭按钮
        // Only the close button overrides its default click audio.
        btnClose.pDefaultAudio = EAudio_UIBtn.Button2;
        btnClose.OnBindEventClick(ButtonClick);

        btnAbout = GetElement<UIButton>("Panel/About/Button");
        btnAbout.OnBindEventClick(ButtonClick);
        btnMusic = GetElement<UIButton>("Panel/Music");
        btnMusic.OnBindEventClick(ButtonClick);
        btnSound = GetElement<UIButton>("Panel/Sound");
        btnSound.OnBindEventClick(ButtonClick);

        MusicClose = GetElement<UIImage>("Panel/Music/Button/Close");
        MusicOpen = GetElement<UIImage>("Panel/Music/Button/Open");
        SoundClose = GetElement<UIImage>("Panel/Sound/Button/Close");
        SoundOpen = GetElement<UIImage>("Panel/Sound/Button/Open");
        Title = GetElement<UIImage>("Panel/Title");
        AboutTitle = GetElement<UIImage>("Panel/About/Title");
        AboutText = GetElement<UIText>("Panel/About/Text");

        TitleText = GetElement<UIImage>("Panel/Title/GameObject");

        // The about text joins two strings from SystemCaller and is set once, at creation.
        AboutText.SetText(SingletonNoMono<SystemCaller>.Instance.AboutInfo() + SingletonNoMono<SystemCaller>.Instance.StateMent_Function());

        // Any value other than "1", including an empty setting, shows the off icon.
        if(SEHPlayerData.Instance.pPlayerBgMusic=="1")
        {
            MusicOpen.gameObject.SetActive(true);
            MusicClose.gameObject.SetActive(false);        
        }
        else if (SEHPlayerData.Instance.pPlayerBgMusic != "1")
        {
            MusicOpen.gameObject.SetActive(false);
            MusicClose.gameObject.SetActive(true);
        }
        

        if (SEHPlayerData.Instance.pPlayerSound == "1")
        {
            SoundOpen.gameObject.SetActive(true);
            SoundClose.gameObject.SetActive(false);
        }
        else if (SEHPlayerData.Instance.pPlayerSound != "1")
        {
            SoundOpen.gameObject.SetActive(false);
            SoundClose.gameObject.SetActive(true);
        }

        // Must run after the elements are cached, because it changes their sprites.
        VersionChange();
    }

    void VersionChange()
    {
        string path = "Image/SEHSetUpPanel/";
        // Language 1 loads the _us variants of the panel sprites from the same folder and hides
        // the About button; other languages keep the current sprites.
        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
        {
            TitleText.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "szjiem_6_us"));
            // Resizes the title to the new sprite's own size.
            TitleText.image.SetNativeSize();
            btnMusic.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "szjiem_4_us"));
            btnSound.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "szjiem_5_us"));
            btnAbout.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "szjiem_1_us"));
            btnAbout.gameObject.SetActive(false);
            AboutTitle.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "szjiem_7_us"));
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    private void ButtonClick(GameObject _obj)
    {
        if (_obj == btnClose.gameObject)
        {
            // Restores the main settings layout so the next opening does not start in the about
            // view; the About button stays hidden for language 1, matching VersionChange.
            TitleText.gameObject.SetActive(true);
            if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
            {
                btnAbout.gameObject.SetActive(false);
            }
            else
            {
                btnAbout.gameObject.SetActive(true);
            }
            btnMusic.gameObject.SetActive(true);
            btnSound.gameObject.SetActive(true);
            AboutText.gameObject.SetActive(false);
            AboutTitle.gameObject.SetActive(false);
            //返回主界面
            Hide();

            SEHMainPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>();
            if (null != panel)
            {
                panel.Show();
            }
        }
        else if (_obj == btnAbout.gameObject)
        {
            // Switches to the about view by hiding the title and the three option buttons, which
            // leaves Close as the only way back.
            TitleText.gameObject.SetActive(false);
            btnAbout.gameObject.SetActive(false);
            btnMusic.gameObject.SetActive(false);
            btnSound.gameObject.SetActive(false);          
            AboutText.gameObject.SetActive(true);
            AboutTitle.gameObject.SetActive(true);
        }
        else if (_obj == btnMusic.gameObject)
        {                         
            // Each toggle changes the icons, the saved string and the audio together, then saves
            // at once so the choice persists.
            if (SEHPlayerData.Instance.pPlayerBgMusic == "1")
            {
                MusicOpen.gameObject.SetActive(false);
                MusicClose.gameObject.SetActive(true);
                SEHPlayerData.Instance.pPlayerBgMusic = "0";
                SEHAudioManager.Instance.StopBackground();
                SEHPlayerData.Instance.Save();
            }
            else if (SEHPlayerData.Instance.pPlayerBgMusic != "1")
            {               
                MusicOpen.gameObject.SetActive(true);
                MusicClose.gameObject.SetActive(false);      
                SEHPlayerData.Instance.pPlayerBgMusic = "1";
                // Turning music on restarts background2 as looping background music.
                SEHAudioManager.Instance.PlayAudio("background2", true, true, AudioType.BgMusic);
                SEHPlayerData.Instance.Save();
            }
        }
        else if (_obj == btnSound.gameObject)
        {
            // This branch only flips the saved flag and icons; it does not play or stop any sound.
            if (SEHPlayerData.Instance.pPlayerSound == "1")
            {
                SoundOpen.gameObject.SetActive(false);
                SoundClose.gameObject.SetActive(true);
                SEHPlayerData.Instance.pPlayerSound = "0";
                SEHPlayerData.Instance.Save();
            }
            else if (SEHPlayerData.Instance.pPlayerSound != "1")
            {
                SoundOpen.gameObject.SetActive(true);
                SoundClose.gameObject.SetActive(false);
                SEHPlayerData.Instance.pPlayerSound = "1";
                SEHPlayerData.Instance.Save();
            }
        }
    }
}

/*
 * Sets up a waiting screen. OnCreate looks up its images and two buttons, binds both buttons to
 * one handler, swaps sprites by language and version, and starts background music. OnShow starts a
 * coroutine that may open an XCOfficialPanel after 0.7 seconds. Btn switches the game state to
 * GSMain and hides this panel.
 */
using UnityEngine;
using System.Collections;

public class SEHAwaitPanel : UIBoxBase 
{

	private UIButton btnInGame;
    private UIImage logo;
    private UIImage start;
    private UIImage zonggao;
    private UIImage loadingText;
    private UIButton AuthenticationBtn;

    public SEHAwaitPanel()
	{

	}
	protected override	void	OnCreate()
	{
		base.OnCreate();
        logo = this.GetElement<UIImage>("logo");
        start = this.GetElement<UIImage>("Start");
        zonggao = this.GetElement<UIImage>("zonggao");
        loadingText = this.GetElement<UIImage>("Loading/Text");
        AuthenticationBtn = GetElement<UIButton>("Authentication");
        AuthenticationBtn.OnBindEventClick(ButtonClick);

        btnInGame = GetElement<UIButton>( "Btn");
		btnInGame.OnBindEventClick( ButtonClick);
        // VersionChange reads logo, start and zonggao, so it must run after the GetElement calls
        // above.
        VersionChange();
        SEHAudioManager.Instance.PlayAudio( "background", true, true, AudioType.BgMusic);

        // The Authentication button is only switched on here, never off.
        if (SystemCaller.Instance.MMCertificationCtl() == 1)
        {
            AuthenticationBtn.gameObject.SetActive(true);
        }
	}
    private void VersionChange()
    {
        string changeAddress = "Image/SEHLoadPanel/";


        // LanguageSelect 1 takes priority: it replaces both sprites and hides zonggao, and
        // V_Image_Function is not checked in that case.
        if (SystemCaller.Instance.LanguageSelect() == 1)
        {
            logo.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHAwaitPanel/jzjr_1_us"));
            start.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(changeAddress + "jzjr_4_us"));
            // Resizes the image to the new sprite's pixel size.
            start.image.SetNativeSize();
            zonggao.gameObject.SetActive(false);

        }
        else
        {
            if (SystemCaller.Instance.V_Image_Function() == 1)
            {
                logo.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Image/SEHAwaitPanel/jzjr_hd"));
            }
        }
    }
	protected override	void	OnShow()
	{
		base.OnShow();
	    StartCoroutine(OfficialPanel());
	}
	private void ButtonClick( GameObject _obj )
	{
		// Both buttons share this handler, which tells them apart by the clicked GameObject.
		if (_obj == btnInGame.gameObject)
		{
			GameStateManager.Instance.ChangeGS<GSMain>();
			this.Hide();
		}
        else if (_obj == AuthenticationBtn.gameObject)
        {
            SystemCaller.Instance.MMCertificationClick();
        }
	}
    IEnumerator OfficialPanel()
    {
        yield return new WaitForSeconds(0.7f);

        // Only the bit worth 4 matters. For example, 6 & 4 = 4 can open the panel when WeChatGift
        // is 0, while 3 & 4 = 0 cannot.
        int temp = SystemCaller.Instance.OfficialAccount_Control() & 4;

        if (temp == 4 && DataCenter.Instance.PlayerData.WeChatGift == 0)
        {
            XCOfficialPanel panel = UIManager.Instance.CreateAndGetUIPage<XCOfficialPanel>();
            if (panel!=null)
            {
                panel.Show();
            }

        }
    }
}

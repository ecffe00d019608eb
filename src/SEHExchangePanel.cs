/*
 * Lets the player trade coins for diamonds at 100 coins per diamond, with a count from 1 to 99.
 * The count can be set with the minus and plus buttons or typed into the input field. A shared tip
 * overlay shows one of two messages: the cap was reached, or there are not enough coins. A
 * successful trade opens the shared reward panel for the diamonds.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SEHExchangePanel : UIBoxBase {

	private UIButton btnClose;

	private UIButton btnSubtract;
	private UGUI.UITweenColor btnTweenSubtract;
	private UIButton btnAdd;
	private UGUI.UITweenColor btnTweenAdd;

	private UIButton btnExchange;
	private UIButton btnTip;
	private UIImage SorryCase;
	private UIImage SorryText;
	private UIImage SorryText2;

	private InputField textNumber;
	private UIText text;
	private UIText textDiamonds;
	private UIText textGolds;

	public int number = 1;

	public SEHExchangePanel ()
	{
		
	}

	/// <summary>
	/// Binds all buttons to ButtonClick and caches the input field and labels. The button color
	/// tweens start disabled and are run by each press.
	/// </summary>
	protected override void OnCreate ()
	{
		base.OnCreate ();

		string path = "Panel/Case/";
		btnClose = GetElement<UIButton> (path+"Close");
		btnClose.OnBindEventClick (ButtonClick);

		btnSubtract = GetElement<UIButton> (path+"kuang/Subtract/Image");
		btnSubtract.OnBindEventClick (ButtonClick);
		btnAdd = GetElement<UIButton> (path+"kuang/Add/Image");
		btnAdd.OnBindEventClick (ButtonClick);
		btnExchange = GetElement<UIButton> (path+"kuang/Button");
		btnExchange.OnBindEventClick (ButtonClick);
		btnTip = GetElement<UIButton> ("Panel/Panel");
		btnTip.OnBindEventClick (ButtonClick);
		SorryCase = GetElement<UIButton> ("Panel/SorryCase");
		SorryText = GetElement<UIButton> ("Panel/SorryCase/Text");
		SorryText2 = GetElement<UIButton> ("Panel/SorryCase/Text2");

		textNumber = base.transform.Find (path+"kuang/Number").GetComponent<InputField>();

		text = GetElement<UIText> (path+"kuang/Text");
		textDiamonds = GetElement<UIText> (path+"kuang/Diamonds/Number");
		textGolds = GetElement<UIText> (path+"kuang/Golds/Number");

		btnTweenSubtract = btnSubtract.transform.GetComponent<UGUI.UITweenColor> ();
		btnTweenSubtract.enabled = false;
		btnTweenAdd = btnAdd.transform.GetComponent<UGUI.UITweenColor> ();
		btnTweenAdd.enabled = false;

	}

	protected override void OnShow ()
	{
		base.OnShow ();

		// The count resets to 1 on every show.
		UpdateNumber ();
		number = 1;
		textNumber.text = number.ToString (); 

		// Clearing first keeps repeated shows from stacking one more listener each time.
		textNumber.onValueChanged.RemoveAllListeners ();
		textNumber.onValueChanged.AddListener((string a)=>
		{
				int value;
				// Text that is not a number keeps the previous count; a typed number is clamped to
				// 1 to 99 before the price is shown.
				if (int.TryParse(textNumber.text, out value))
				{
					number = Mathf.Clamp (value, 1, 99);
				}
				text.SetText((number*100).ToString());
		});
	}


	void UpdateNumber()
	{
		textDiamonds.SetText (SEHPlayerData.Instance.pDiamond.ToString());
		textGolds.SetText (SEHPlayerData.Instance.pCoin.ToString());
	}

	void ButtonClick(GameObject _obj)
	{
		if (_obj == btnClose.gameObject)
		{
			Hide ();
		} 
		else if (_obj == btnSubtract.gameObject)
		{
			// Enabling the tween and rewinding it to 0 replays the press flash.
			btnTweenSubtract.enabled = true;
			btnTweenSubtract.tweenFactor = 0;
			number--;
			if (number <= 1)
			{
				number = 1;
			}
			textNumber.text = number.ToString ();
			text.SetText((number*100).ToString());
		}
		else if (_obj == btnAdd.gameObject)
		{
			btnTweenAdd.enabled = true;
			btnTweenAdd.tweenFactor = 0;
			number++;
			// Reaching 99 pins the count there and shows the cap message.
			if (number >= 99)
			{
				number = 99;
				btnTip.gameObject.SetActive(true);
				SorryCase.gameObject.SetActive(true);
				SorryText.gameObject.SetActive(true);
			}
			textNumber.text = number.ToString ();
			text.SetText((number*100).ToString());
		}
		else if (_obj == btnTip.gameObject)
		{
			// Tapping the tip hides the overlay and both messages, whichever one was shown.
			btnTip.gameObject.SetActive (false);
			SorryCase.gameObject.SetActive (false);
			SorryText.gameObject.SetActive (false);
			SorryText2.gameObject.SetActive (false);
		}
		else if (_obj == btnExchange.gameObject)
		{
			//兑换金币
			if (SEHPlayerData.Instance.pCoin >= (number * 100))
			{
				SEHPlayerData.Instance.pCoin -= (number * 100);
				Dictionary<int, int> goodDictionary = new Dictionary<int, int>();
				goodDictionary.Add((int)GoodType.Diamond, number);

				//实例化公用面板
				ShowSEHGetPanel _ShowSEHGetPanel = new ShowSEHGetPanel();
				_ShowSEHGetPanel.Init(goodDictionary, "Image/SEHBeCurrent/");
				UpdateNumber ();
			}
			else
			{
				btnTip.gameObject.SetActive (true);
				SorryCase.gameObject.SetActive (true);
				SorryText2.gameObject.SetActive (true);
			}
			
		}
	}
}

/*
 * Runs a timed mining screen. The player spends a hoe to start a dig, waits out a countdown, then
 * opens a chest whose three rewards are shown one at a time before a shared reward panel appears.
 * The dig state (NoExcavate, Excavateing, ExcavateFinsh), start time and duration live in
 * SEHPlayerData. OnShow rebuilds the figure and buttons from that state, and ButtonClick moves
 * between states and saves after each change. Update drives the random digging poses, refreshes
 * the countdown once a second through SetExcavateTime, and advances the reveal timer. A dig can be
 * finished early for free once, for coins, or through a purchase reported back via IPurchase.
 */
using UnityEngine;
using System.Collections.Generic;

public class SEHExcavateMine : UIBoxBase,IPurchase {

	
	private UIButton btnClose;

	private bool isExcavate = true;

	//动画
	private Animator animatorExcavate;
	//动画时间
	private float time;
	//判断是否需要播放动画
	private float timeRandom = 3;
	//时间计数
	private float excavateTime;

	/// <summary>
	/// Digging poses that RandomAnimation picks from. Each name must match a case in
	/// ExcavateAnimation and an Animator trigger of the same name.
	/// </summary>
	private string[] animationName = new string[] { "front", "back", "middle" };

	private UIImage noExcavate;
	private UIImage frontExcavate;
	private UIImage middleExcavate;
	private UIImage backExcavate;
	private UIImage happyExcavate;
	//挖掘出的宝箱
	private UIImage Treasure;
	//宝箱内物品
	private UIImage caseItem;
	//宝箱内物品的描述
	private UIText caseItemText;

	//其它按钮
	private UIButton getBtn;
	private UIButton gainBtn;
	private UIButton startBtn;
	private UIButton buyBtn;

	private UIImage getImage;
	private UIImage freeGetImage;
	private UIImage gainImage;
	private UIImage startImage;
	private UIImage buyImage;

	//锄头个数
	private UIText hoeCount;
	//所需时间
	private UIText timeText;
	/// <summary>
	/// Dig length in seconds while the guide is on step 6; the normal dig below runs 10800 seconds,
	/// which is three hours.
	/// </summary>
	int xinshouTime = 6;
	int totaltime = 10800;

	private UIImage getCase;
	private UIText coinText;
	private UGUI.UITweenPosition casePosition;
	private UGUI.UITweenScale caseScale;
	private UGUI.UITweenScale treasureScale;

	private UIButton caseButton;

	//当前播放的动画
	private string thisanimationName;

	//购买一次锄头的价格
	private int costCoin = 2000;

	//显示第几个物品
	private int getItemNumber = 0;


	
	/// <summary>
	/// One chest reward: a good type and its count. GainCallBack later turns the list into a
	/// dictionary keyed by (int)goodType, so types in one chest must not repeat.
	/// </summary>
	private struct excItem
	{
		public GoodType goodType;
		public int number;
	}

	//挖掘奖品
	List<excItem> mLisExcItem = new List<excItem>();

	//计时器
	private Timer gainTimer;

	
	
	//付费点
	int m_PayCount = 2;	

	public SEHExcavateMine()
	{
		
	}

	/// <summary>
	/// Caches the panel's elements and sends every button to ButtonClick. The chest, case button
	/// and case start hidden until a dig finishes or is opened. Language variants are applied last,
	/// once the images exist.
	/// </summary>
	protected override void OnCreate ()
	{
		base.OnCreate ();
		
		btnClose = GetElement<UIButton>("Guanbi");
		btnClose.pDefaultAudio = EAudio_UIBtn.Button2;
		btnClose.OnBindEventClick(ButtonClick);

		noExcavate = GetElement<UIImage> ("NoExcavate");
		frontExcavate = GetElement<UIImage> ("front");
		middleExcavate = GetElement<UIImage> ("middle");
		backExcavate = GetElement<UIImage> ("back");
		happyExcavate = GetElement<UIImage> ("happy");

		Treasure = GetElement<UIImage> ("Treasure");
		Treasure.gameObject.SetActive (false);

		getBtn = GetElement<UIButton> ("Bottom/GetBtn");
		getBtn.OnBindEventClick (ButtonClick);
		gainBtn = GetElement<UIButton> ("Bottom/GainBtn");
		gainBtn.OnBindEventClick (ButtonClick);
		startBtn = GetElement<UIButton> ("Bottom/StartBtn");
		startBtn.OnBindEventClick (ButtonClick);
		buyBtn = GetElement<UIButton> ("Bottom/BuyBtn");
		buyBtn.OnBindEventClick (ButtonClick);

		getImage = GetElement<UIImage> ("Bottom/GetBtn/GetText");
		freeGetImage = GetElement<UIImage> ("Bottom/GetBtn/FreeGetText");
		gainImage = GetElement<UIImage> ("Bottom/GainBtn/GameObject");
		startImage = GetElement<UIImage> ("Bottom/StartBtn/StartText");
		buyImage = GetElement<UIImage> ("Bottom/BuyBtn/BuyText");

		caseButton = GetElement<UIButton> ("CaseButton");
		caseButton.OnBindEventClick (ButtonClick);
		caseButton.gameObject.SetActive (false);

		caseItem = GetElement<UIImage> ("Case/Item1");
		caseItemText = GetElement<UIText> ("Case/Item1/Text");

		hoeCount = GetElement<UIText> ("Daoju/Number/Text");
		timeText = GetElement<UIText> ("Bottom/GetBtn/Time/Text");
		coinText = GetElement<UIText> ("Coin/Text");

		getCase = GetElement<UIImage> ("Case");

		// These tweens on Case and Treasure are rewound and replayed by GetTween for each revealed
		// reward.
		casePosition = base.transform.Find ("Case").GetComponent<UGUI.UITweenPosition> ();
		caseScale = base.transform.Find ("Case").GetComponent<UGUI.UITweenScale> ();
		treasureScale = base.transform.Find ("Treasure").GetComponent<UGUI.UITweenScale> ();
		getCase.gameObject.SetActive (false);

		animatorExcavate = this.GetComponent<Animator> ();

		VersionChange ();

		
	}

	//英文版本差异化
	void VersionChange()
	{
		// For language 1 the button labels use the "_us" sprites, the buy label is raised 10
		// units, and a hoe costs 800 coins instead of 2000.
		string path = "Image/SEHExcavatePanel/";
		if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
	    {
	       getImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "bxjm_5_us"));
	       freeGetImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "bxjm_7_us"));
	       gainImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "bxjm_6_us"));
	       startImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "bxjm_4_us"));
	       buyImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "bxjm_3_us"));
	       buyImage.transform.localPosition += new Vector3(0f, 10f, 0f);
		   costCoin = 800;
	    }
	}

	/// <summary>
	/// Refreshes the coin count, then picks the figure and button that match the saved dig state.
	/// </summary>
	protected override void OnShow ()
	{
		base.OnShow ();
		

		coinText.SetText (SEHPlayerData.Instance.pCoin.ToString ());

		// On guide step 6 the dig is reset to idle with exactly one hoe, so the guide always
		// starts from the Start button.
		if (SEHPlayerData.Instance.pIsGuide && SEHPlayerData.Instance.pGuideID == 6)
		{
			SEHPlayerData.Instance.isExcavate = ExcavateType.NoExcavate;
			SEHPlayerData.Instance.pHoeCount = 1;
		}

		// Idle shows Start if a hoe is left and Buy otherwise. A running dig shows a random pose
		// with Get, and a finished dig shows the happy pose with Gain.
		switch (SEHPlayerData.Instance.isExcavate)
		{
			case ExcavateType.NoExcavate:
				ExcavateAnimation ("no");
				if(SEHPlayerData.Instance.pHoeCount>0)
				{
					ButtonChange("start");
				}
				else
				{
					ButtonChange("buy");
				}
				break;
			case ExcavateType.Excavateing:
				RandomAnimation();
				ButtonChange("get");
				break;
			case ExcavateType.ExcavateFinsh:
				ExcavateAnimation ("happy");
				ButtonChange ("gain");
				break;
		}

		hoeCount.SetText (SEHPlayerData.Instance.pHoeCount.ToString());

		// Updates the countdown text right away instead of waiting for Update's one-second tick.
		// When the dig has already run out, it also moves the dig to finished.
		SetExcavateTime ();

		///注册添加付费Notify
		PurchaseManager.Instance.RegisterNotify(this);
	}

	/// <summary>
	/// Unregisters from purchase notifications, balancing the RegisterNotify in OnShow.
	/// </summary>
	protected override void OnHide ()
	{
		base.OnHide ();
		//移除付费Notify
		PurchaseManager.Instance.UnRegisterNotify(this);
	}

	/// <summary>
	/// Builds a random chest: diamonds first, then two different goods drawn without replacement
	/// from four types.
	/// </summary>
	void RondomGet()
	{
		mLisExcItem = new List<excItem>();

		excItem a;
		a.goodType = GoodType.Diamond;
		// The int overload of Random.Range excludes the upper bound, so every count is 5 to 20.
		a.number= Random.Range(5,21);
		mLisExcItem.Add(a);
		excItem newItem;
		List<GoodType> totalList = new List<GoodType> ();
		totalList.Add(GoodType.Magnet);
		totalList.Add(GoodType.DoublePoint);
		totalList.Add(GoodType.Super);
		totalList.Add(GoodType.DoubleCoin);
		for(int i=0;i<2;i++)
		{
			int total = Random.Range (0, totalList.Count);
			newItem.goodType = totalList [total];
			newItem.number = Random.Range (5, 21);
			mLisExcItem.Add (newItem);
			// Removing the drawn type keeps the two extra goods distinct; a repeat would make
			// Dictionary.Add throw in GainCallBack.
			totalList.Remove (totalList [total]);
		}
	}

	/// <summary>
	/// Plays a digging pose other than the current one. If the current name is not a digging pose
	/// ("no", "happy" or none), all three are candidates; otherwise the two others are. Example:
	/// current "back" gives namee {"front","middle",null} and rd is 0 or 1, so the empty third slot
	/// is never chosen.
	/// </summary>
	void RandomAnimation()
	{
		int rd = Random.Range (0, System.Array.IndexOf (animationName, thisanimationName) < 0 ? 3 : 2);
		string[] namee = new string[3];
		int j = 0;
		for(int i=0;i<3;i++)
		{
			if(animationName[i] != thisanimationName)
			{
				namee[j] = animationName[i];
				j++;
			}
		}
		ExcavateAnimation (namee [rd]);
	}


	/// <summary>
	/// Hides all five figures, shows the named one and fires the Animator trigger of the same name.
	/// An unlisted name leaves every figure hidden but is still recorded as current.
	/// </summary>
	void ExcavateAnimation(string _name)
	{
		
		noExcavate.gameObject.SetActive (false);
		frontExcavate.gameObject.SetActive (false);
		middleExcavate.gameObject.SetActive (false);
		backExcavate.gameObject.SetActive (false);
		happyExcavate.gameObject.SetActive (false);

		switch (_name)
		{
			case "no":
				noExcavate.gameObject.SetActive (true);
				animatorExcavate.SetTrigger ("no");
				break;
			case "front":
				frontExcavate.gameObject.SetActive (true);
				animatorExcavate.SetTrigger ("front");
				break;
			case "back":
				backExcavate.gameObject.SetActive (true);
				animatorExcavate.SetTrigger ("back");
				break;
			case "middle":
				middleExcavate.gameObject.SetActive (true);
				animatorExcavate.SetTrigger ("middle");
				break;
			case "happy":
				happyExcavate.gameObject.SetActive (true);
				animatorExcavate.SetTrigger ("happy");
				break;
		}
		thisanimationName = _name;
	}

	/// <summary>
	/// Hides all four bottom buttons and then shows only the named one. Get shows the free label
	/// while the first dig has not yet been used.
	/// </summary>
	void ButtonChange(string _name)
	{
		getBtn.gameObject.SetActive (false);
		gainBtn.gameObject.SetActive (false);
		startBtn.gameObject.SetActive (false);
		buyBtn.gameObject.SetActive (false);
		switch (_name)
		{
			case "get":
				getBtn.gameObject.SetActive (true);
			if(SEHPlayerData.Instance.pIsFirstExcavate)
				{
					freeGetImage.gameObject.SetActive(true);
					getImage.gameObject.SetActive(false);
				}
				else
				{
					freeGetImage.gameObject.SetActive(false);
					getImage.gameObject.SetActive(true);
				}
				break;
			case "gain":
				gainBtn.gameObject.SetActive (true);
				break;
			case "start":
				startBtn.gameObject.SetActive (true);
				break;
			case "buy":
				buyBtn.gameObject.SetActive (true);
				break;
		}
	}


	/// <summary>
	/// Every timeRandom seconds the pose changes while digging. Separately, the countdown is
	/// refreshed once per second, and the reveal timer, if any, is advanced by the frame time.
	/// </summary>
	void Update()
	{
		
		time += Time.deltaTime;
		if(time > timeRandom)
		{
			if(SEHPlayerData.Instance.isExcavate == ExcavateType.Excavateing)
			{
				RandomAnimation();
			}
			// The int overload gives 3, 4 or 5 seconds until the next pose change.
			timeRandom = Random.Range(3,6);
			time = 0;
		}

		if (SEHPlayerData.Instance.isExcavate == ExcavateType.Excavateing)
		{
			excavateTime += Time.deltaTime;
			if (excavateTime > 1)
			{
				SetExcavateTime ();
				excavateTime = 0;
			}
		}

		if (gainTimer != null)
		{
			gainTimer.Update(Time.deltaTime);
		}
	}

	List<Transform> m_lstSaveParent = new List<Transform>();

	/// <summary>
	/// Lets the guide lift one button (Start, Gain or Close) onto its own overlay. The button's old
	/// parent is remembered, and the guide callback is added to its clicks.
	/// </summary>
	public void SetGuideUseObject(Transform _parent ,UIButton.VoidDelegate _vd ,GuidePanelType _guidePanelType)
	{
		switch (_guidePanelType) {

		case GuidePanelType.MineralPanel:
			m_lstSaveParent.Add(startBtn.transform.parent);
			startBtn.onClick += _vd;
			startBtn.transform.parent = _parent;

			break;

		case GuidePanelType.MineralGain:
			m_lstSaveParent.Add(gainBtn.transform.parent);
			gainBtn.onClick += _vd;
			gainBtn.transform.parent = _parent;

			break;

		case GuidePanelType.MineralClose:
			m_lstSaveParent.Add(btnClose.transform.parent);
			btnClose.onClick += _vd;
			btnClose.transform.parent = _parent;

			break;
		}
	}

	/// <summary>
	/// Undoes SetGuideUseObject for the given button. It restores the parent from the first saved
	/// entry and then clears the list, so only one lifted button is tracked at a time.
	/// </summary>
	public void ResetGuideUseObject(UIButton.VoidDelegate _vd ,GuidePanelType _guidePanelType)
	{
		// If nothing was lifted, there is nothing to restore.
		if (m_lstSaveParent.Count == 0)
						return;

		switch (_guidePanelType) {
		case GuidePanelType.MineralPanel:
			startBtn.onClick -= _vd;
			startBtn.transform.parent = m_lstSaveParent[0];
			
			break;

		case GuidePanelType.MineralGain:
			gainBtn.transform.parent = m_lstSaveParent[0];
			gainBtn.onClick -= _vd;

			break;

		case GuidePanelType.MineralClose:
			btnClose.onClick -= _vd;
			btnClose.transform.parent = m_lstSaveParent[0];

			break;
		}

		m_lstSaveParent.Clear();
	}

	/// <summary>
	/// Fixed chest for the guide: 5 diamonds, 10 double points and 10 double coins.
	/// </summary>
	void GuideGet()
	{
		mLisExcItem = new List<excItem>();

		excItem a;
		a.goodType = GoodType.Diamond;
		a.number= 5;
		mLisExcItem.Add(a);

		excItem newItem;

		newItem.goodType = GoodType.DoublePoint;
		newItem.number = 10;
		mLisExcItem.Add (newItem);

		newItem.goodType = GoodType.DoubleCoin;
		newItem.number = 10;
		mLisExcItem.Add (newItem);
	}

	/// <summary>
	/// Computes the time left as the dig duration minus the whole seconds since the saved start
	/// time, and shows it as HH:MM:SS. When no time is left during a dig, it finishes the dig.
	/// </summary>
	void SetExcavateTime()
	{
		int time = SEHPlayerData.Instance.totalTime;
		System.DateTime oldtime = SEHPlayerData.Instance.pExcavateTime;
		System.DateTime now = System.DateTime.Now;
		System.TimeSpan _now = now - oldtime;
		// Whole seconds only; the milliseconds of the span are dropped.
		double newtime = _now.Days * 24 * 60 * 60 + _now.Hours * 60*60 + _now.Minutes*60 +_now.Seconds;

		double distTime = time - newtime;
		if (distTime > 0)
		{
			// Example: 10800 total with 3725 seconds gone leaves 7075, giving hour 1, minute 57,
			// second 55 and the text "01:57:55".
			int hour = (int)(distTime/60/60);
			int minute = (int)(distTime/60 - 60*hour);
			int second = (int)(distTime - 3600*hour -60 * minute);
			string _hour = hour.ToString();
			string _minute = minute.ToString();
			string _second = second.ToString();
			if(hour < 10)
			{
				_hour = "0"+_hour;
			}
			if(minute < 10)
			{
				_minute = "0"+_minute;
			}
			if(second < 10)
			{
				_second = "0" + _second;
			}
			timeText.SetText(_hour+":" + _minute+":" + _second);
		}
		else
		{
			// Finishing only happens from the digging state, so later calls with an expired time
			// do nothing. It switches to Gain and the happy pose, shows the chest, saves, and lets
			// the guide move to its gain step.
			if(SEHPlayerData.Instance.isExcavate == ExcavateType.Excavateing)
			{
				ButtonChange("gain");
				ExcavateAnimation("happy");
				SEHPlayerData.Instance.isExcavate = ExcavateType.ExcavateFinsh;
				Treasure.gameObject.SetActive(true);
				SEHPlayerData.Instance.Save();

				SEHGuideManage.Instance.OpenMineralGain();
			}
		}

	}

	/// <summary>
	/// Replays the case tweens from the start and shows the reward at getItemNumber. Its sprite
	/// path is built from the good's enum value.
	/// </summary>
	void GetTween()
	{
		

		casePosition.tweenFactor = 0;
		caseScale.tweenFactor = 0;
		casePosition.PlayForward ();
		caseScale.PlayForward ();
		treasureScale.tweenFactor = 0;
		treasureScale.PlayForward ();
		excItem _excItem = mLisExcItem [getItemNumber];
		// Double points has its own English sprite; every other good uses the same image in all
		// languages.
		if (_excItem.goodType == GoodType.DoublePoint && SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1 )
		{
			caseItem.SetSprit(ObjectLoader.GetSpriteBySpriteHolder ("Image/SEHBeCurrent/sebc_" + ((int)_excItem.goodType).ToString()+"_us"));
		}
		else
		{
			caseItem.SetSprit(ObjectLoader.GetSpriteBySpriteHolder ("Image/SEHBeCurrent/sebc_" + ((int)_excItem.goodType).ToString()));
		}
			
		caseItemText.SetText (_excItem.number.ToString());


	}

	/// <summary>
	/// Reveals the rewards one per call. Calls 1 to 3 show items 0 to 2 and each arms a fresh
	/// 2-second timer that calls back here, while a tap on the case button calls it early. The
	/// fourth call closes the case and opens the shared reward panel.
	/// </summary>
	void GainCallBack(ParamTable pt)
	{
		if (getItemNumber < 3)
		{
			GetTween ();
			getItemNumber++;
			if (gainTimer != null)
			{
				gainTimer.Destroy ();
			}
			gainTimer = null;
			// The old timer is destroyed and replaced, so only one pending reveal exists at any
			// time.
			if (gainTimer == null)
			{
				gainTimer = new Timer (2);
				gainTimer.SetCallback (this.GainCallBack);
			}
		}
		else
		{
			// This destroys the timer armed by the third reveal.
			gainTimer.Destroy ();
			gainTimer = null;
			getCase.gameObject.SetActive (false);
			caseButton.gameObject.SetActive (false);
			//创建领取物体
			Dictionary<int,int> goodDictionary = new Dictionary<int, int>();
			// Exactly three items are expected in mLisExcItem at this point.
			for (int i = 0; i < 3; i++)
			{
				excItem _excItem = mLisExcItem [i];
				goodDictionary.Add((int)_excItem.goodType,_excItem.number);
			}
			//实例化公用面板
			ShowSEHGetPanel _ShowSEHGetPanel = new ShowSEHGetPanel();
			GetShopGoodInfo.GoodDelegate GainFinsh_Callback = new GetShopGoodInfo.GoodDelegate(GainFinsh);
			// Both delegates run when the reward panel finishes: the screen resets to idle, then
			// the guide moves to its close step.
			GainFinsh_Callback+= new GetShopGoodInfo.GoodDelegate(SEHGuideManage.Instance.OpenMineralClose);
			_ShowSEHGetPanel.Init(goodDictionary,"Image/SEHBeCurrent/",GainFinsh_Callback);
		}
	}

	/// <summary>
	/// Runs after rewards are collected. When the drop-B setting is on and pGameTime is at least 2,
	/// it offers gift type 5 and refreshes the coins afterward. It then returns the screen to idle
	/// with Start or Buy.
	/// </summary>
	void GainFinsh()
	{
		if (SingletonNoMono <SystemCaller>.Instance.DropB_Function () == 1 && SEHPlayerData.Instance.pGameTime >= 2)
		{
			List<int> lstType = new List<int>();
			lstType.Add(5);
			UIManager.Instance.GiftClickList(lstType,(bool isbool)=>{coinText.SetText (SEHPlayerData.Instance.pCoin.ToString());});
		}

		ExcavateAnimation ("no");
		Treasure.gameObject.SetActive (false);
		if(SEHPlayerData.Instance.pHoeCount>0)
		{
			ButtonChange("start");
		}
		else
		{
			ButtonChange("buy");
		}
	}

	/// <summary>
	/// Routes every bound button by comparing the clicked object.
	/// </summary>
	void ButtonClick(GameObject _obj)
	{
		if (_obj == btnClose.gameObject)
		{
			Hide ();
			// Closing swaps to the main panel and restarts its background music.
			SEHMainPanel sehMainPanelGS = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHMainPanel>(null);
			if(null != sehMainPanelGS)
			{
				SEHAudioManager.Instance.StopBackground();
				SEHAudioManager.Instance.PlayAudio("background", true, true, AudioType.BgMusic);
				sehMainPanelGS.Show();
			}
		}
		else if (_obj == getBtn.gameObject)
		{
			GetItem ();
		}
		else if (_obj == gainBtn.gameObject)
		{
			getCase.gameObject.SetActive (true);
			caseButton.gameObject.SetActive (true);
			getItemNumber = 0;
			// The dig is reset and the rewards are chosen and saved before any reveal runs.
			SEHPlayerData.Instance.totalTime = 0;
			SEHPlayerData.Instance.isExcavate = ExcavateType.NoExcavate;

			//此时先发放物品  再领取
			if(SEHPlayerData.Instance.pIsGuide)
			{
				if(SEHPlayerData.Instance.pGuideID ==6)
				{
					GuideGet();
				}
			}
			else
			{
				RondomGet();
			}
			SEHPlayerData.Instance.Save();

			// The first reveal is started directly; the rest follow from the timer or the case
			// button.
			GainCallBack(null);


		}
		else if (_obj == startBtn.gameObject)
		{
			//在这开始计时
			SEHPlayerData.Instance.SetExcavateTime(System.DateTime.Now);
			// Guide step 6 uses the short dig so the tutorial does not wait three hours.
			if(SEHPlayerData.Instance.pGuideID == 6)
			{
				SEHPlayerData.Instance.totalTime = xinshouTime;
			}
			else
			{
				SEHPlayerData.Instance.totalTime = totaltime;
			}
			SEHPlayerData.Instance.isExcavate = ExcavateType.Excavateing;
			RandomAnimation ();
			ButtonChange ("get");
			// One hoe is spent per started dig; Start only appears when at least one hoe is left.
			SEHPlayerData.Instance.pHoeCount -= 1;
			SetExcavateTime ();
			hoeCount.SetText (SEHPlayerData.Instance.pHoeCount.ToString ());
			SEHPlayerData.Instance.Save();

		}
		else if (_obj == buyBtn.gameObject)
		{
			// Buys one hoe for costCoin (2000, or 800 for language 1) and switches to Start.
			if (SEHPlayerData.Instance.pCoin >= costCoin)
			{
				SEHPlayerData.Instance.pCoin -= costCoin;
				coinText.SetText (SEHPlayerData.Instance.pCoin.ToString ());
				SEHPlayerData.Instance.pHoeCount += 1;
				hoeCount.SetText (SEHPlayerData.Instance.pHoeCount.ToString ());
				ButtonChange ("start");
				SEHPlayerData.Instance.Save();
				coinText.SetText (SEHPlayerData.Instance.pCoin.ToString ());
			}
			else
			{
				//传参银币
				if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame () == 0)
				{
					ShowNoticePanel _ShowNoticePanel = new ShowNoticePanel();
					_ShowNoticePanel.Init(NoticeType.NotEnough, null, null, GoodType.Coin,string.Empty);
				}
				else if (SingletonNoMono<SystemCaller>.Instance.DropB_Function () == 1 && SEHPlayerData.Instance.pGameTime >= 3 || SingletonNoMono <SystemCaller>.Instance.DropA_Function () == 1 && SEHPlayerData.Instance.pGameTime < 3)
				{
					 UIManager.Instance.GiftClick(5,null);
				}
				else
				{
					ShowNoticePanel _ShowNoticePanel = new ShowNoticePanel();
					_ShowNoticePanel.Init(NoticeType.NotEnough, null, null, GoodType.Coin,string.Empty);
				}
			}
		}
		else if (_obj == caseButton.gameObject)
		{
			GainCallBack (null);
		}
	}

	/// <summary>
	/// Ends the running dig early, and acts only while Get is visible. The first dig ever finishes
	/// for free. After that, language 1 pays 500 coins, and other languages order purchase
	/// m_PayCount and wait for onPurchaseSuccessed.
	/// </summary>
	public void GetItem()
	{
		if (getBtn.gameObject.activeSelf)
		{
			if(SEHPlayerData.Instance.pIsFirstExcavate)
			{
				SEHPlayerData.Instance.totalTime = 0;
				SEHPlayerData.Instance.isExcavate = ExcavateType.ExcavateFinsh;
				ExcavateAnimation ("happy");
				Treasure.gameObject.SetActive (true);
				ButtonChange ("gain");
				SEHPlayerData.Instance.pIsFirstExcavate = false;
				SEHPlayerData.Instance.Save();
			}
			else
			{
				if(SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
				{
					if(SEHPlayerData.Instance.pCoin >= 500)
					{
						SEHPlayerData.Instance.pCoin -=500;
						coinText.SetText (SEHPlayerData.Instance.pCoin.ToString ());
						ImmediatelyGet();
					}
					else
					{
						ShowNoticePanel _ShowNoticePanel = new ShowNoticePanel();
						_ShowNoticePanel.Init(NoticeType.NotEnough, null, null, GoodType.Coin,string.Empty);
					}
				}
				else
				{
					PurchaseManager.Instance.OrderItem(m_PayCount);
				}
			}


		}
	}

	/// <summary>
	/// Finishes the dig at once: it zeroes the duration, sets the finished state, shows the happy
	/// pose, chest and Gain button, and saves.
	/// </summary>
	public void ImmediatelyGet()
	{
		SEHPlayerData.Instance.totalTime = 0;
		SEHPlayerData.Instance.isExcavate = ExcavateType.ExcavateFinsh;
		ExcavateAnimation ("happy");
		Treasure.gameObject.SetActive (true);
		ButtonChange ("gain");
		SEHPlayerData.Instance.Save();
	}

	/// <summary>
	/// Only the purchase ordered by GetItem finishes the dig; other purchase types are ignored
	/// here.
	/// </summary>
	public void onPurchaseSuccessed(int type)
	{
		if(type == m_PayCount)
		{
			Debug.LogError("______礼包下发道具___________");
			//购买成功
			ImmediatelyGet();
		}
	}

	public void onPurchaseFailed()
	{
		Debug.LogError("______购买失败___________");
	}

}

/*
 * Drives the game's main menu screen: it finds its buttons, images and effects under fixed child
 * paths, shows a carousel of role models, and switches the backdrop and controls to match whether
 * the selected role is usable, charge-locked or buy-locked. OnCreate binds each button it wires to
 * the single ButtonClick dispatcher and builds a detached role manager object. OnShow reloads
 * scores and currencies from the SEHPlayerData singleton, calls ShowBG and may open the stage-up
 * page. ShowBG reads the selected role's lock string and either lays out the controls at once or
 * starts one of the short delayed coroutines, remembering the previous lock string to pick a
 * return animation. Update runs per-frame countdowns, the slide to the upgrade panel and the
 * mining clock, while charges, diamond unlocks and store purchases write to SEHPlayerData and save
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class SEHMainPanel : UIBoxBase, IRefreshPlayerData,IPurchase {
	//按钮列表
	private UIButton btnSetting;
	private UIButton btnBegin;
	private UIButton btnTask;
	private UIButton btnSign;
	private UIButton btnShop;
	private UIButton btnLevel;
	private UIButton btnActivity;
	private UIButton btnRight;
	private UIButton btnLeft;
	private UIButton btnMineral;
	private UIButton btnRMBBuy;
	private UIButton btnTousu;
	private UIButton btnScore;
	private UIButton btnRole;
	private UIButton btnAddDia;
	private UIButton btnAddCoin;
	private UIButton btnMoreGame;
	private UIImage imageSetting;
	private UIImage imageBegin;
	private UIImage imageTask;
	private UIImage imageSign;
	private UIImage imageShop;
	private UIImage imageLevel;
	private UIImage imageActivity;
	private UIImage imageTousu;
	private UIImage imageScore;
	private UIImage imageAddDia;
	private UIImage imageAddCoin;
	private UIImage imageMoreGame;
	//积分相关
	private UIButton btnMultiply;		//倍率
	/// <summary>
	/// Rank image under the score display; OnShow sets its sprite from GetStage applied to the
	/// stored highest score.
	/// </summary>
	private UIImage Stage;
	private UIImage objRMB20;
	private UIImage objRMB25;
	private UIText textScore;
	private UIText textMultiply;
	/// <summary>
	/// Product number of the last store order started by RMBBuy: 10 for role id 3, 11 for role id
	/// 4. onPurchaseSuccessed compares the reported type against it, so only the order this panel
	/// placed unlocks a role; it starts at 0, which matches neither.
	/// </summary>
	private int m_PayCount = 0;

	/// <summary>
	/// Parent of the main menu buttons; ShowBG hides it as a whole and shows it again only for
	/// usable roles.
	/// </summary>
	private GameObject btnParent;
	/// <summary>
	/// Charge unlock panel, shown by DelayedShowBG1 when the selected role's lock string is "1".
	/// </summary>
	private GameObject powerUnlockPanel;
	private GameObject objBG;
	/// <summary>
	/// Backdrop used for buy-locked roles, shown by ShowBG or DelayedShowLockBG together with the
	/// price button.
	/// </summary>
	private GameObject texBG6;
	private GameObject objTaskPlaint;
	private GameObject objUpgradePlaint;
	private GameObject objMineralPlaint;
	/// <summary>
	/// Seconds left before the upgrade marker is shown. ShowBG sets it to 5 in its usable-role
	/// branches and Update counts it down, turning the marker on once it reaches zero or below.
	/// </summary>
	private float m_fUpgradePlaintTime;
	/// <summary>
	/// Copies of the stored highest score and last celebrated score, taken in OnCreate and again in
	/// OnShow; LevelUp compares the two to decide whether a new score band was entered.
	/// </summary>
	private int HighestScore;
	private int LastScore;

	//PlayerModel背景物体列表 
	private List<GameObject> m_playerBGObjs = null;
	//BG过场特效
	private Dictionary<string, GameObject> m_dic10007Eff;
	/// <summary>
	/// Transition effect switched on at the start of each delayed background coroutine; ShowBG
	/// mirrors it on x according to m_bDirEff10008.
	/// </summary>
	private GameObject m_eff10008 = null;
	//当前背景id
	private int m_iCurBGObjID = -1;

	/// <summary>
	/// True until the first OnShow has run the guide sequence, so the guide checks happen once per
	/// panel instance.
	/// </summary>
	private bool m_bIsFirstShow;
	private Animator mAnimator;

	//挖矿倒計時
	private UIImage timeImage;
	private UIText timeText;

	//角色挂点物体
	private Transform roleModelPoint;
	/// <summary>
	/// Role carousel controller created in OnCreate on its own root object; ShowBG, the coroutines
	/// and the click handlers ask it for the current role id and model name.
	/// </summary>
	private CJRoleManage m_RoleManage = null;
	//玩家是否可以滑动切换
	private bool m_bIsLockLRBtn = false;
	/// <summary>
	/// Seconds until the left/right arrow lock is released; ShowBG sets it to 0.5 on each call and
	/// Update clears m_bIsLockLRBtn when it runs out, which limits role switching to one step per
	/// half second.
	/// </summary>
	private float m_fLockLRBtnTime;

	//当前玩家锁定状态
	private string m_strCurPlayerLock = string.Empty;
	//上一次玩家锁定状态，为了不重复进行锁定的状态处理所用
	private string m_strLastPlayerLock = string.Empty;

	//碎片充能相关
	private bool m_bIsUnlockChargeRole = false;
	/// <summary>
	/// Delay before a finished charge or gift unlock is applied: 1.3 s after the charge reaches 100
	/// percent, 0.5 s after a successful gift callback. ButtonClick ignores all clicks while
	/// m_bIsUnlockChargeRole is set.
	/// </summary>
	private float m_fUnlockChargeRoleTime;
	//碎片充能--接口按钮--充能按钮 Button
	private UIButton btnDiaCharge;			
	private UIButton btnCoinCharge;
	//碎片充能--接口按钮--充能按钮特效 Image
	private UIImage imageDiaCharge;			
	private UIImage imageCoinCharge;
	//碎片充能--接口按钮--图标图片 Image
	private UIImage imageDia;		
	private UIImage imageCoin;
	//碎片充能--接口按钮--货币数量文本 Text
	private Text textCoin;
	private Text textDiamond;
	//碎片充能--接口按钮--碎片解锁背景
	private Image imageUnlockRoleBG;
	//碎片充能--接口按钮--角色碎片储存充能条
	private Image imageUnlockRole;
	//碎片充能--接口按钮--角色碎片充能储存条上的充能数值
	private Text textEnergyNun;
	//碎片充能--接口按钮--角色碎片充能储存条内部的进度条
	private Image imageEnergyItem;
	//碎片充能--接口按钮--金币/钻石 充能特效背景
	private GameObject objChargeEff;
	//碎片充能--接口按钮--金币/钻石 充能特效背景【碎片进度+数值】
	private GameObject objChargeEffNum;
	//碎片充能--接口按钮--金币/钻石 充能特效背景【碎片进度+数值】文本
	private Text textChargeEffNum;

	//2-5 储存图片文本 Image
	private UIImage objSaveText;					
	//3-6 储存图片文本 Image
	private UIImage objSaveText2;
	//碎片 Image
	private UIImage imageEnergy;
	//仅仅 Image
	private UIImage ImageBG6Text;
	//100%**达成特效
	private GameObject m_eff10016;

	//v1.1新加入汉化，无解说 story
	private UIText textTip;
	private UIText textTip2;
	private TextSpacing textSpacing;
	private TextSpacing textSpacing2;
	//v1.1加入图片判断，以便滑动时候修改图片的方案
	private bool m_bDirEff10008 = false;

	//v1.1增加语言切换事件
	private int coinNumber = 1000;
	/// <summary>
	/// Prices of one coin charge and one diamond charge; VersionChange lowers them to 100 coins and
	/// 2 diamonds when LanguageSelect returns 1.
	/// </summary>
	private int diamondNumber = 30;
	
	private SEHGiftManager sgm;

	/// <summary>
	/// Set when the role button hands the model to the upgrade panel. While true, Update slides the
	/// model toward that panel's anchor and hides this panel on arrival; the next OnShow clears it
	/// and plays the idle animation instead of the show animation.
	/// </summary>
	private bool m_bIsMoveRoleUpgrade = false;

	/// <summary>
	/// Exposes the anchor transform that the role manager is placed at in OnCreate.
	/// </summary>
	public Transform pRoleModelPoint
    {
		get
		{
			return roleModelPoint;
		}
    }

	/// <summary>
	/// Parents recorded by SetGuideUseObject when a button is moved into a guide overlay;
	/// ResetGuideUseObject restores from index 0 and then clears the list.
	/// </summary>
	private List<Transform> m_lstSaveParent = new List<Transform> ();

	/// <summary>
	/// Runs once to register with player data, look up every child by fixed path and bind clicks.
	/// The paths must match the prefab; transform.Find returns null for a missing child, so the
	/// following .gameObject or GetComponent access throws here.
	/// </summary>
	protected override void OnCreate() {
		base.OnCreate();
		SEHPlayerData.Instance.RegisterInterface(this);

		m_eff10008 = transform.Find("Bottom/UI_10008").gameObject;
		m_dic10007Eff = new Dictionary<string, GameObject> ();
		Transform eff10007parent = transform.Find("Bottom/UI_10007");
		// Indexes the transition effects by child name so DelayedShowBG can look one up by a built
		// key such as UI_10007_1to3.
		for(int i = 0; i < eff10007parent.childCount; i++)
        {
			Transform tempTrans = eff10007parent.GetChild (i);
			m_dic10007Eff.Add (tempTrans.name, tempTrans.gameObject);
        }

		m_playerBGObjs = new List<GameObject>();
		// Loads backdrop1 to backdrop5 into indices 0 to 4, the same indices the model-name
		// switches in ShowBG and the coroutines produce.
		for (int i = 1; i < 6; i++) {
			m_playerBGObjs.Add(transform.Find("Bottom/backdrop" + i).gameObject);
		}

		mAnimator = GetComponent<Animator>();

		btnRight=GetElement<UIButton>("Right");
		btnRight.OnBindEventClick(ButtonClick);
		btnLeft=GetElement<UIButton>("Left");
		btnLeft.OnBindEventClick(ButtonClick);

		string btnParentPath = "BtnParent/";
		btnBegin=GetElement<UIButton>(btnParentPath+"Begin");
		imageBegin=GetElement<UIImage>(btnParentPath+"Begin/Image2");
		btnBegin.OnBindEventClick(ButtonClick);

		btnSetting=GetElement<UIButton>(btnParentPath+"Setting");
		imageSetting=GetElement<UIImage>(btnParentPath+"Setting/Image");
		btnSetting.OnBindEventClick(ButtonClick);
		
		btnTask=GetElement<UIButton>(btnParentPath+"Task");
		imageTask=GetElement<UIImage>(btnParentPath+"Task/Image");
		btnTask.OnBindEventClick(ButtonClick);

		btnSign=GetElement<UIButton>(btnParentPath+"Sign");
		imageSign=GetElement<UIImage>(btnParentPath+"Sign/Image");
		btnSign.OnBindEventClick(ButtonClick);

		btnShop=GetElement<UIButton>(btnParentPath+"Shop");
		imageShop=GetElement<UIImage>(btnParentPath+"Shop/Image");
		btnShop.OnBindEventClick(ButtonClick);

		btnLevel=GetElement<UIButton>(btnParentPath+ "Level");
		imageLevel=GetElement<UIImage>(btnParentPath+ "Level/Image");
		btnLevel.OnBindEventClick(ButtonClick);

		btnActivity = GetElement<UIButton>(btnParentPath + "Activity");
		imageActivity = GetElement<UIImage>(btnParentPath + "Activity/Image");
		btnActivity.OnBindEventClick(ButtonClick);

		btnMineral=GetElement<UIButton>(btnParentPath + "Mineral");
		btnMineral.OnBindEventClick(ButtonClick);

		btnRMBBuy=GetElement<UIButton>("RMBBuy");
		btnRMBBuy.OnBindEventClick(ButtonClick);

		btnTousu=GetElement<UIButton>(btnParentPath+"Tousu");
		imageTousu=GetElement<UIImage>(btnParentPath+"Tousu");
		btnTousu.OnBindEventClick(ButtonClick);

		btnScore=GetElement<UIButton>(btnParentPath+"Score");
		btnScore.OnBindEventClick(ButtonClick);
		btnRole=GetElement<UIButton>(btnParentPath+"Role");
		btnRole.OnBindEventClick(ButtonClick);
		btnMultiply = GetElement<UIButton>(btnParentPath + "Score/MultiplyBtn");
		// The multiply button reacts to clicks only when LanguageSelect returns 0; otherwise it is
		// found but never bound.
		if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 0) {
			btnMultiply.OnBindEventClick(ButtonClick);
		}

		btnMoreGame = GetElement<UIButton>(btnParentPath + "MoreGame");
		imageMoreGame = GetElement<UIImage>(btnParentPath + "MoreGame/Image");
		btnMoreGame.OnBindEventClick(ButtonClick);

		btnParent=transform.Find("BtnParent").gameObject;
		powerUnlockPanel=transform.Find("PowerUnlockPanel").gameObject;
		objBG=transform.Find("BG").gameObject;
		texBG6=transform.Find("Bottom/backdrop6").gameObject;
		ImageBG6Text=GetElement<UIImage>("Bottom/backdrop6/Image3/Image2");
		objTaskPlaint = transform.Find(btnParentPath + "Task/ImagePlaint").gameObject;
		// The three markers start hidden; OnShow, Update and SetExcavateTime turn them on when a
		// mission is finished, the upgrade timer ends or a mining run is done.
		objTaskPlaint.SetActive(false);
		objUpgradePlaint = transform.Find(btnParentPath + "ImagePlaint").gameObject;
		objUpgradePlaint.SetActive(false);
		objMineralPlaint = transform.Find(btnParentPath + "Mineral/ImagePlaint").gameObject;
		objMineralPlaint.SetActive(false);
		textScore=GetElement<UIText>(btnParentPath+"Score/Text");
		textMultiply=GetElement<UIText>(btnParentPath + "Score/MultiplyBtn/MultiplyText");
		objRMB20=GetElement<UIImage>("RMBBuy/Image20");
		objRMB25=GetElement<UIImage>("RMBBuy/Image25");
		timeImage=GetElement<UIImage>(btnParentPath+"Mineral/Time");
		timeText=GetElement<UIText>(btnParentPath+"Mineral/Time/Text");
		Stage = GetElement<UIImage>(btnParentPath + "Score/Stage/GameObject");

		//============PowerUnlockPanel节点============
		string powerUnlockPath = "PowerUnlockPanel/";
		btnDiaCharge = GetElement<UIButton>(powerUnlockPath + "DiaCharge");
		btnDiaCharge.OnBindEventClick(ButtonClick);
		btnCoinCharge = GetElement<UIButton>(powerUnlockPath + "CoinCharge");
		btnCoinCharge.OnBindEventClick(ButtonClick);
		textCoin = transform.Find(powerUnlockPath + "Top/Coin/Text").GetComponent<Text>();
		textDiamond = transform.Find(powerUnlockPath + "Top/Dia/Text").GetComponent<Text>();
		imageUnlockRoleBG = transform.Find(powerUnlockPath + "Role").GetComponent<Image>();
		imageUnlockRole = transform.Find(powerUnlockPath + "Role/Image").GetComponent<Image>();
		textEnergyNun = transform.Find(powerUnlockPath + "Energy/Num").GetComponent<Text>();
		imageEnergyItem = transform.Find(powerUnlockPath + "Energy/Item").GetComponent<Image>();

		objSaveText = GetElement<UIImage>(powerUnlockPath + "Tips/Zi");
		objSaveText2 = GetElement<UIImage>(powerUnlockPath + "Tips/Zi2");

		objChargeEff = transform.Find(powerUnlockPath + "UI_10013").gameObject;
		objChargeEff.SetActive(false);
		objChargeEffNum = transform.Find(powerUnlockPath + "UI_10014").gameObject;
		objChargeEffNum.SetActive(false);
		textChargeEffNum = objChargeEffNum.transform.Find("word/Text").GetComponent<Text>();
		btnAddDia = GetElement<UIButton>(powerUnlockPath + "AddDiaBtn");
		btnAddDia.OnBindEventClick(ButtonClick);
		btnAddCoin = GetElement<UIButton>(powerUnlockPath + "AddCoinBtn");
		btnAddCoin.OnBindEventClick(ButtonClick);
		m_eff10016 = transform.Find(powerUnlockPath + "UI_10016").gameObject;
		m_eff10016.SetActive(false);
		imageEnergy = GetElement<UIImage>(powerUnlockPath + "Energy/Zi");
		textTip = GetElement<UIText>(powerUnlockPath + "bg/tip");
		textTip2 = GetElement<UIText>(powerUnlockPath + "bg/tip2");
		textSpacing = transform.Find(powerUnlockPath + "bg/tip").GetComponent<TextSpacing>();
		textSpacing2 = transform.Find(powerUnlockPath + "bg/tip2").GetComponent<TextSpacing>();
		imageDiaCharge = GetElement<UIImage>(powerUnlockPath + "DiaCharge/Image2");
		imageCoinCharge = GetElement<UIImage>(powerUnlockPath + "CoinCharge/Image2");
		imageDia = GetElement<UIImage>(powerUnlockPath + "DiaCharge/Image");
		imageCoin = GetElement<UIImage>(powerUnlockPath + "CoinCharge/Image");

		//====================三旋转木马====================
		//角色挂点物体
		roleModelPoint = transform.Find("RoleModelPoint");
		// A fresh GameObject carries only a Transform, so the null check falls through to
		// AddComponent here.
		GameObject tempObj = new GameObject ("CJRoleManage");
		m_RoleManage = tempObj.GetComponent<CJRoleManage> ();
		if (m_RoleManage ==  null) {
			m_RoleManage = tempObj.AddComponent<CJRoleManage> ();
		}

		m_RoleManage.Init ();
		// Kept inactive until OnShow activates it and selects the saved model.
		m_RoleManage.gameObject.SetActive (false);

		// Parenting to the anchor with zero local position puts the manager at the anchor's world
		// position; detaching afterwards keeps that position but takes it out of this panel's
		// hierarchy, so moving or hiding the panel does not carry the model and Update can move it
		// toward the upgrade panel.
		m_RoleManage.transform.parent = roleModelPoint;
		m_RoleManage.transform.localPosition = Vector3.zero;
		m_RoleManage.transform.localEulerAngles = roleModelPoint.eulerAngles;
		m_RoleManage.transform.parent = null;

        m_strLastPlayerLock = string.Empty;

		sgm = SEHGiftManager.Instance;
		m_bIsFirstShow = true;

		HighestScore = SEHPlayerData.Instance.pHighestScore;
		LastScore = SEHPlayerData.Instance.pLastScroe;

		// Each of these three SystemCaller switches shows its button when it returns 1 and hides
		// it for any other value.
		if (SingletonNoMono<SystemCaller>.Instance.MoreGame_Function () == 1) {
			btnMoreGame.gameObject.SetActive (true);
		} else {
			btnMoreGame.gameObject.SetActive (false);
        }
		if (SingletonNoMono<SystemCaller>.Instance.GameAct_Function () == 1) {
			btnActivity.gameObject.SetActive (true);
		} else {
			btnActivity.gameObject.SetActive (false);
		}
		if (SingletonNoMono<SystemCaller>.Instance.TouShu_Ctl () == 1) {
			btnTousu.gameObject.SetActive (true);
		} else {
			btnTousu.gameObject.SetActive (false);
		}
		// Runs last, after every image it replaces has been looked up.
		VersionChange ();
	}

	//国际版汉化，图片更换
	private void VersionChange()
    {
		// When LanguageSelect returns 1 it swaps button and banner sprites for an alternate set,
		// hides the coin and diamond icons on the charge buttons, writes the range tips without
		// letter spacing and lowers the charge prices; other values leave the prefab as it is.
		string spritePath = "Image/SEHMainPanel/";
		if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
        {
			imageBegin.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_4_us"));
			imageSetting.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_9_us"));
			imageTask.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_10_us"));
			imageShop.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_13_us"));
			imageSign.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_12_us"));
			imageLevel.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_11_us"));
			imageActivity.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_14_us"));
			objRMB20.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_31_us"));
			objRMB25.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_31a_us"));
			objSaveText.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_19_us"));
			objSaveText2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_18_us"));
			imageEnergy.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_22_us"));
			// SetNativeSize makes the image take the replacement sprite's own pixel size instead
			// of keeping the old rectangle.
			imageEnergy.image.SetNativeSize();
			imageDiaCharge.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_25_us"));
			imageCoinCharge.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_24_us"));
			ImageBG6Text.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(spritePath + "jf_20_us"));
			ImageBG6Text.image.SetNativeSize();
			imageDia.gameObject.SetActive(false);
			imageCoin.gameObject.SetActive(false);
			// The tip ranges match the random gains in ButtonClick: Random.Range(1, 4) gives 1 to
			// 3 points per coin charge and Random.Range(5, 11) gives 5 to 10 per diamond charge.
			textTip.SetText("Everytime1~3%");
			textSpacing._textSpacing = 0;
			textTip2.SetText("Everytime5~10%");
			textSpacing2._textSpacing = 0;
			coinNumber = 100;
			diamondNumber = 2;
		} else if (SingletonNoMono<SystemCaller>.Instance.V_Image_Function () == 1) {
		}
	}

	/// <summary>
	/// Refreshes the screen from SEHPlayerData each time the panel appears. Purchase notifications
	/// are registered here and removed in OnHide, so store results reach the panel while it is
	/// visible.
	/// </summary>
	protected override void OnShow()
	{
		base.OnShow();
		PurchaseManager.Instance.RegisterNotify(this);
		
		HighestScore=SEHPlayerData.Instance.pHighestScore;
		LastScore=SEHPlayerData.Instance.pLastScroe;

		updateScore();

		// ShowBG reads the manager's current id and model name, so the saved model is activated
		// before it is called.
		m_RoleManage.gameObject.SetActive (true);
        m_RoleManage.ActiveModel(SEHPlayerData.Instance.pPlayerModelName);

		if (m_bIsMoveRoleUpgrade) {
			m_bIsMoveRoleUpgrade = false;
			m_RoleManage.PlayerAnimIdle ();
		} else {
			m_RoleManage.PlayerAnimShow ();
		}
        // false skips the transition effect: the layout appears at once, except for charge-locked
        // roles, whose branch always runs its coroutine.
        ShowBG(false);

		textCoin.text = SEHPlayerData.Instance.pCoin.ToString ();
		textDiamond.text = SEHPlayerData.Instance.pDiamond.ToString ();

		// Shows the task marker when any of the four missions is in the Finsh state.
		if (SEHPlayerData.Instance.pMission1 == MissionType.Finsh||SEHPlayerData.Instance.pMission2 == MissionType.Finsh||SEHPlayerData.Instance.pMission3 == MissionType.Finsh||SEHPlayerData.Instance.pMission4 == MissionType.Finsh) {
			objTaskPlaint.SetActive (true);
		}

		
		SetExcavateTime ();


		// The guide steps run in this fixed order on the first show only; m_bIsFirstShow is
		// cleared after them.
		if (m_bIsFirstShow) {
			SEHGuideManage.Instance.GameQuitMidway ();
			SEHGuideManage.Instance.OpenGuideFirstGame ();
			SEHGuideManage.Instance.OpenGoonMainPanel ();
			SEHGuideManage.Instance.OpenMainGuideTask ();
			SEHGuideManage.Instance.OpenMainGuideLevel ();
			SEHGuideManage.Instance.OpenMainGuideUpgrade ();
			SEHGuideManage.Instance.OpenMainGuideMineral ();
			SEHGuideManage.Instance.OpenGuideEnd ();
			m_bIsFirstShow = false;
		}
		// LevelUp uses the HighestScore and LastScore fields refreshed at the top of this method,
		// not fresh reads.
		LevelUp();
		Stage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(GetStage(SEHPlayerData.Instance.pHighestScore)));
	}

	/// <summary>
	/// Writes the highest score and the multiplier from SEHPlayerData into the score panel; the
	/// charge handlers call it because a charge can raise the multiplier.
	/// </summary>
	public void updateScore()
	{
		textScore.SetText(SEHPlayerData.Instance.pHighestScore.ToString());
		textMultiply.SetText(SEHPlayerData.Instance.pMultiplyScore.ToString());
	}

	/// <summary>
	/// Opens the stage-up page once when the highest score enters a new band. Each band checks that
	/// the last celebrated score lay at or below the band's lower edge, then stores the highest
	/// score as the new last score and saves, so the page does not open again for the same band.
	/// Example: highest 1200 with last 800 falls in the 1000 to 1500 band with last at or below
	/// 1000, so the page opens and 1200 is stored; the next show finds last 1200 and does nothing.
	/// Scores below 500 match no band.
	/// </summary>
	private void LevelUp()
	{
		if(HighestScore>=500&&HighestScore<=1000)
		{
			if (LastScore<500) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>1000&&HighestScore<=1500)
		{
			if (LastScore<=1000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>1500&&HighestScore<=2000)
		{
			if (LastScore<=1500) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>2000&&HighestScore<=2500)
		{
			if (LastScore<=2000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>2500&&HighestScore<=4000)
		{
			if (LastScore<=2500) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>4000&&HighestScore<=5500)
		{
			if (LastScore<=4000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>5500&&HighestScore<=7000)
		{
			if (LastScore<=5500) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>7000&&HighestScore<=8500)
		{
			if (LastScore<=7000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>8500&&HighestScore<=10000)
		{
			if (LastScore<=8500) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>10000&&HighestScore<=15000)
		{
			if (LastScore<=10000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>15000&&HighestScore<=25000)
		{
			if (LastScore<=15000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>25000&&HighestScore<=35000)
		{
			if (LastScore<=25000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>35000&&HighestScore<=40000)
		{
			if (LastScore<=35000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>40000&&HighestScore<=45000)
		{
			if (LastScore<=40000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>45000&&HighestScore<55000)
		{
			if (LastScore<=45000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>=55000&&HighestScore<=65000)
		{
			if (LastScore<55000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>65000&&HighestScore<=75000)
		{
			if (LastScore<=65000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>75000&&HighestScore<=85000)
		{
			if (LastScore<=75000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>85000&&HighestScore<=95000)
		{
			if (LastScore<=85000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>95000&&HighestScore<=115000)
		{
			if (LastScore<=95000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>115000&&HighestScore<=125000)
		{
			if (LastScore<=115000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>125000&&HighestScore<=145000)
		{
			if (LastScore<=125000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}else if(HighestScore>145000&&HighestScore<=165000)
		{
			if (LastScore<=145000) {
				SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
				SEHStageUpPanel.Show();
				SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
				SEHPlayerData.Instance.Save();
			}
		}
		else if(HighestScore>165000&&LastScore<=165000)
		{
			SEHStageUpPanel SEHStageUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStageUpPanel>();
			SEHStageUpPanel.Show();
			SEHPlayerData.Instance.pLastScroe = SEHPlayerData.Instance.pHighestScore;
			SEHPlayerData.Instance.Save();
		}
	}

	/// <summary>
	/// Runs every frame: two countdown timers, the slide to the upgrade panel, the delayed finish
	/// of a charge or gift unlock and the mining clock refresh.
	/// </summary>
	private void Update()
	{
		//开始升级按钮盖子动画
		if (m_fUpgradePlaintTime >= 0) {
			m_fUpgradePlaintTime -= Time.deltaTime;
			if (m_fUpgradePlaintTime <= 0) {
				objUpgradePlaint.SetActive (true);
			}
		}
		//控制延迟关系
		if (m_fLockLRBtnTime >= 0) {
			m_fLockLRBtnTime -= Time.deltaTime;
			if (m_fLockLRBtnTime <= 0) {
				m_bIsLockLRBtn = false;
			}
		}

		// CreateAndGetUIPage is called every frame to reach the upgrade panel's anchor. Lerp with
		// Time.deltaTime*7 moves the model a share of the remaining distance each frame, about 12
		// percent at 60 frames per second, so it eases in; once within 0.02 units this panel
		// hides.
		if (m_bIsMoveRoleUpgrade) {
			SEHUpgradePanel SEHUpgradePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHUpgradePanel>();
			m_RoleManage.transform.position = Vector3.Lerp(m_RoleManage.transform.position, SEHUpgradePanel.pRoleModelPoint.position, Time.deltaTime*7);
			if (Vector3.Distance(m_RoleManage.transform.position,SEHUpgradePanel.pRoleModelPoint.position) < 0.02f) {
				Hide ();
			}
		}
		//碎片解锁开启状态
		if (m_bIsUnlockChargeRole) {
			m_fUnlockChargeRoleTime -= Time.deltaTime;
			if (m_fUnlockChargeRoleTime <= 0) {
				m_bIsUnlockChargeRole = false;
				m_eff10016.SetActive (false);
				SEHPlayerData.Instance.SetPlayerUnlock(m_RoleManage.GetCurID(),"0");
				SEHPlayerData.Instance.Save();

				m_RoleManage.PlayerAnimShow ();
				ShowBG(false);
				m_bIsLockLRBtn = true;
			}
		}

		// The mining countdown text is redrawn every frame, as well as once in OnShow.
		SetExcavateTime ();
    }

	/// <summary>
	/// 设置挖矿倒计时
	/// </summary>
	private void SetExcavateTime()
    {
		// Shows the time left in the current mining run as hh:mm:ss, or switches to the finished
		// marker. Elapsed seconds are rebuilt from the TimeSpan's days, hours, minutes and seconds
		// parts, dropping milliseconds. Example: totalTime 7200 with 1234 s elapsed leaves t =
		// 5966, giving hour 1, min (int)(99.43 - 60) = 39 and sec 5966 - 3600 - 2340 = 26, shown
		// as 01:39:26.
		int totalMineTime = SEHPlayerData.Instance.totalTime;//总挖矿时间
		DateTime minerTime = SEHPlayerData.Instance.pExcavateTime;//挖矿开始时间
		DateTime curTime = DateTime.Now;//现在时间
		TimeSpan timeSpan = curTime - minerTime;//上次挖矿距现在多久
        double curMineTime = timeSpan.Days * 24 * 60* 60 + timeSpan.Hours * 60 * 60 + timeSpan.Minutes * 60 + timeSpan.Seconds;
        double t = totalMineTime - curMineTime;
		if(t > 0)//显示倒计时间状态
		{
			objMineralPlaint.SetActive(false);
            timeImage.gameObject.SetActive(true);
            int hour = (int)(t / 60.0 / 60.0);
            int min = (int)(t / 60.0 - 60 * hour);
            int sec = (int)(t - 3600 * hour - 60 * min);
            string h = hour.ToString();
            string m = min.ToString();
            string s = sec.ToString();
            // Values below 10 get a leading zero; hours of 100 or more are shown with all their
            // digits.
            if (hour < 10)
            {
                h = "0" + h;
            }
            if (min < 10)
            {
                m = "0" + m;
            }
            if (sec < 10)
            {
                s = "0" + s;
            }
            timeText.SetText(h + ":" + m + ":" + s);
        }
		else//首次进入挖矿状态记录类型
        {
			// Once time has run out, a run still marked Excavateing is switched to ExcavateFinsh
			// and saved; this happens on the first call after expiry, and later calls find it
			// already finished.
			if (SEHPlayerData.Instance.isExcavate == ExcavateType.Excavateing)
			{
                SEHPlayerData.Instance.isExcavate = ExcavateType.ExcavateFinsh;
                SEHPlayerData.Instance.Save();
			}
		}

        // These checks run after the countdown branch, so the stored state decides the final
        // visibility: ExcavateFinsh shows the marker and hides the timer, NoExcavate hides both
        // even while t is positive.
        if (SEHPlayerData.Instance.isExcavate == ExcavateType.ExcavateFinsh)
        {
                objMineralPlaint.SetActive(true);
				timeImage.gameObject.SetActive(false);
        }
        if (SEHPlayerData.Instance.isExcavate == ExcavateType.NoExcavate)
        {
            objMineralPlaint.SetActive(false);
            timeImage.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Rebuilds the lower half of the screen for the role currently selected in the carousel. It
	/// first hides every backdrop, effect and control, then reads the role's lock string and shows
	/// the purchase backdrop for "2", the charge panel for "1", or the normal menu otherwise. The
	/// previous lock string is kept across calls so that a role that has just become usable plays
	/// DelayedShowBG2. The parameter chooses between a delayed transition and an immediate layout.
	/// </summary>
	private void ShowBG(bool _isShowBGEff = true)
	{
		//先将所有背景设置成false
		foreach (GameObject _objIndex in m_dic10007Eff.Values) {
			_objIndex.SetActive (false);
		}
		foreach (GameObject _objIndex in m_playerBGObjs) {
			_objIndex.SetActive (false);
		}
		btnParent.SetActive(false);
		powerUnlockPanel.SetActive(false);
		objBG.SetActive(false);
		texBG6.SetActive(false);
		btnRMBBuy.gameObject.SetActive(false);
		objRMB20.gameObject.SetActive(false);
		objRMB25.gameObject.SetActive(false);
		btnMineral.gameObject.SetActive(false);
		btnBegin.gameObject.SetActive(false);

		m_eff10008.SetActive(false);
		objChargeEff.SetActive(false);
		objChargeEffNum.SetActive(false);
		// Each call sets the 0.5 s arrow lock timer that Update uses to clear m_bIsLockLRBtn.
		m_fLockLRBtnTime = 0.5f;
		objUpgradePlaint.SetActive (false);

		// The left arrow sets m_bDirEff10008 true and keeps the effect at normal scale; the right
		// arrow leaves it false, which mirrors the effect with x = -1.
		if (m_bDirEff10008) {
			m_eff10008.transform.localScale = new Vector3(1,1,1);
		} else {
			m_eff10008.transform.localScale = new Vector3(-1,1,1);
		}

		// pLstPlayerUnLock is indexed by the carousel id; "0" is what unlocking writes, "1" leads
		// to the charge panel and "2" to the purchase backdrop.
		m_strCurPlayerLock = SEHPlayerData.Instance.pLstPlayerUnLock[m_RoleManage.GetCurID()];
		//如果角色非锁住状态，存储当前模型
		if (m_strCurPlayerLock=="0") {
			SEHPlayerData.Instance.pPlayerModelName = m_RoleManage.GetCurModelName();
            SEHPlayerData.Instance.Save();
		}
		
		if(m_strCurPlayerLock=="2"){
			string spritePath = "Image/SEHMainPanel/";
			if (_isShowBGEff) {
				StartCoroutine(DelayedShowLockBG());
			} else {
				texBG6.SetActive(true);
				btnRMBBuy.gameObject.SetActive(true);
				m_RoleManage.ShowCurModel();
				m_RoleManage.PlayerAnimStand();
			}
			// Model 4101 shows the Image20 price badge and one banner sprite; every other
			// buy-locked model shows Image25 and the other sprite. Either one replaces the banner
			// sprite VersionChange may have set.
			if (m_RoleManage.GetCurModelName () == "4101") {
				objRMB20.gameObject.SetActive (true);
				ImageBG6Text.SetSprit (ObjectLoader.GetSpriteBySpriteHolder (spritePath + "jf_20s1"));
				ImageBG6Text.gameObject.transform.localPosition = new Vector3 (0, 0, 0);
				ImageBG6Text.image.SetNativeSize ();
			} else {
				objRMB25.gameObject.SetActive (true);
				ImageBG6Text.SetSprit (ObjectLoader.GetSpriteBySpriteHolder (spritePath + "jf_20s"));
				ImageBG6Text.gameObject.transform.localPosition = new Vector3 (0, 0, 0);
				ImageBG6Text.image.SetNativeSize ();
			}
		}else if(m_strCurPlayerLock=="1"){
			// Both values of the flag start DelayedShowBG1, so the charge panel always appears
			// through the 0.2 s effect.
			if (_isShowBGEff) {
				StartCoroutine(DelayedShowBG1());
			} else {
				StartCoroutine(DelayedShowBG1());
			}
		}else if(m_strLastPlayerLock=="2"||m_strLastPlayerLock=="1"){
			StartCoroutine(DelayedShowBG2());
			m_fUpgradePlaintTime = 5;
		}else{
			btnMineral.gameObject.SetActive(true);
			btnBegin.gameObject.SetActive(true);
			objBG.SetActive(true);
			btnParent.SetActive(true);
			m_fUpgradePlaintTime = 5;

			if (_isShowBGEff) {
				StartCoroutine(DelayedShowBG());
			} else {
				int id = 0;
				// Maps the saved model name to a backdrop index; a name not listed keeps index 0.
				// DelayedShowBG2 and DelayedShowBG use the same mapping.
				switch(SEHPlayerData.Instance.pPlayerModelName){
					case "1101":
					id = 0;
					break;
					case "2101":
					id = 1;
					break;
					case "3101":
					id = 2;
					break;
					case "4101":
					id = 3;
					break;
					case "5101":
					id = 4;
					break;
				}
				m_iCurBGObjID = id;
				m_playerBGObjs[m_iCurBGObjID].SetActive(true);
			}
		}

		// Updated last so that the branch choice above compared against the state from the
		// previous call.
		if( m_strLastPlayerLock != m_strCurPlayerLock){
			m_strLastPlayerLock = m_strCurPlayerLock;
		}
	}

	//延迟显示锁住的背景 +PlayerModel
	IEnumerator DelayedShowLockBG(){
		// Plays the transition effect, waits 0.2 s, then shows the same purchase backdrop, price
		// button and standing model that ShowBG(false) shows at once.
		m_eff10008.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		texBG6.SetActive(true);
		btnRMBBuy.gameObject.SetActive(true);
		m_RoleManage.ShowCurModel();
		m_RoleManage.PlayerAnimStand();
	}

	//延迟显示碎片充能背景
	IEnumerator DelayedShowBG1(){
		// Sets up the charge unlock panel after the 0.2 s effect. Model 2101 uses one role picture
		// and the second save hint; every other model uses the other pair. The stored charge in
		// percent becomes the fill amount, so a charge of 40 gives 0.4 and shows 40%. The 3D
		// models are hidden while the picture is shown.
		m_eff10008.SetActive(true);
		objSaveText.gameObject.SetActive(false);
		objSaveText2.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		powerUnlockPanel.SetActive(true);
		string strResRoleImagePath = string.Empty;
		if (m_RoleManage.GetCurModelName() == "2101") {
			strResRoleImagePath = "Prefabs/UI/SEH/Texture/jf_35";
			objSaveText2.gameObject.SetActive(true);
		} else {
			strResRoleImagePath = "Prefabs/UI/SEH/Texture/jf_34";
			objSaveText.gameObject.SetActive(true);
		}
		imageUnlockRoleBG.sprite = ObjectLoader.GetSpriteBySpriteHolder(strResRoleImagePath);
		imageUnlockRole.sprite = ObjectLoader.GetSpriteBySpriteHolder(strResRoleImagePath);

		float fillValue = SEHPlayerData.Instance.pDicPlayerUnLockCharge [m_RoleManage.GetCurModelName()] / 100f;
		imageUnlockRole.fillAmount = fillValue;
		textEnergyNun.text = (int)(fillValue * 100) + "%";
		imageEnergyItem.fillAmount = fillValue;
		//item拉条的大小
		float fW = 496f;
		// 496 is the bar width in local units; subtracting half of it maps fill 0 to the left end
		// at -248 and fill 1 to the right end at +248, so fill 0.4 puts the handle at -49.6.
		imageEnergyItem.transform.GetChild(0).localPosition = new Vector3(imageEnergyItem.fillAmount * fW - fW * 0.5f, 0, 0);


		m_RoleManage.HideAllModel ();
	}

	/// <summary>
	/// Used when a role becomes usable after being locked: after the effect and 0.2 s it re-enables
	/// the menu controls, picks the backdrop from the saved model name and shows the model with its
	/// show animation.
	/// </summary>
	IEnumerator DelayedShowBG2(){
        m_eff10008.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		
		btnMineral.gameObject.SetActive(true);
		btnBegin.gameObject.SetActive(true);
		objBG.SetActive(true);
		btnParent.SetActive(true);
		int id = 0;
		switch(SEHPlayerData.Instance.pPlayerModelName){
		case "1101":
			id = 0;
			break;
		case "2101":
			id = 1;
			break;
		case "3101":
			id = 2;
			break;
		case "4101":
			id = 3;
			break;
		case "5101":
			id = 4;
			break;
		}
		m_iCurBGObjID = id;
		m_playerBGObjs[m_iCurBGObjID].SetActive(true);
		m_RoleManage.ShowCurModel();
		m_RoleManage.PlayerAnimShow();
	}

	/// <summary>
	/// Animates from the previous backdrop to the one for the saved model name, with the old index
	/// falling back to 0 before any backdrop was shown. The effect key joins both indices plus one:
	/// moving from index 0 to model 3101 (index 2) gives UI_10007_1to3; if no child has that name,
	/// no transition plays. m_iCurBGObjID is updated before the 0.3 s wait, so a second call within
	/// that time starts from the new index. When both indices are equal the hide and show act on
	/// the same object, which ends visible.
	/// </summary>
	IEnumerator DelayedShowBG(){
		int iTempBGid = m_iCurBGObjID;
		if (iTempBGid == -1)
			iTempBGid = 0;
		m_playerBGObjs [iTempBGid].gameObject.SetActive (true);
		//设置新背景
		int id = 0;
		switch(SEHPlayerData.Instance.pPlayerModelName){
		case "1101":
			id = 0;
			break;
		case "2101":
			id = 1;
			break;
		case "3101":
			id = 2;
			break;
		case "4101":
			id = 3;
			break;
		case "5101":
			id = 4;
			break;
		}
		m_iCurBGObjID = id;
		//过场动画
		foreach (GameObject _objIndex in m_dic10007Eff.Values) {
			_objIndex.SetActive (false);
		}
		string keyName = "UI_10007_" + (iTempBGid+1) + "to" + (m_iCurBGObjID+1);
		if (m_dic10007Eff.ContainsKey (keyName)) {
			m_dic10007Eff [keyName].SetActive (true);
		}

		yield return new WaitForSeconds (0.3f);

		m_playerBGObjs [iTempBGid].gameObject.SetActive (false);
		m_playerBGObjs [id].gameObject.SetActive (true);
		m_RoleManage.ShowCurModel();
		m_RoleManage.PlayerAnimShow();
	}

	/// <summary>
	/// Stops the purchase notifications registered in OnShow.
	/// </summary>
	protected override void OnHide()
	{
		base.OnHide();
		PurchaseManager.Instance.UnRegisterNotify(this);
	}

	/// <summary>
	/// Applies a completed store purchase: marks the current role usable, flags the matching shop
	/// gift for ids 3 and 4, saves, and rebuilds the layout without the effect.
	/// </summary>
	private void RMBGet(){
		SEHPlayerData.Instance.SetPlayerUnlock(m_RoleManage.GetCurID(),"0");
		switch (m_RoleManage.GetCurID ()) {
		case 3:
			SEHPlayerData.Instance.SetShopGiftUnLock (ShopGift.RothRoger, 1);
			break;
		case 4:
			SEHPlayerData.Instance.SetShopGiftUnLock (ShopGift.Edward, 1);
			break;
		}

		SEHPlayerData.Instance.Save();

		m_RoleManage.PlayerAnimShow ();
		ShowBG (false);
	}

	/// <summary>
	/// Callback of the purchase notice: records which product is ordered for the current role
	/// before asking PurchaseManager to start the order. For an id other than 3 or 4, m_PayCount
	/// keeps its previous value.
	/// </summary>
	private void RMBBuy(GameObject go){
		switch (m_RoleManage.GetCurID ()) {
		case 3:
			m_PayCount = 10;
			break;
		case 4:
			m_PayCount = 11;
			break;
		}
		PurchaseManager.Instance.OrderItem(m_PayCount);
	}

    /// <summary>
    /// Single click handler for every bound button, comparing the sender against each field's
    /// GameObject in turn. All clicks are ignored while the model slides to the upgrade panel or a
    /// charge unlock is pending, since both end with Update changing the screen.
    /// </summary>
    private void ButtonClick(GameObject _obj)
    {
		if (m_bIsMoveRoleUpgrade || m_bIsUnlockChargeRole) {
			return;
		}

		if (_obj == btnBegin.gameObject) {
			GameStateManager.Instance.ChangeGS<GSGame> ();
			Hide ();
		} else if (_obj == btnRMBBuy.gameObject) {
			// With LanguageSelect 1, buy-locked roles are paid in diamonds: 200 for id 3 and 250
			// for id 4, deducted, unlocked and saved together. Too few diamonds open either a
			// not-enough notice or gift 7, depending on PublishMentGame.
			if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect () == 1) {
				switch (m_RoleManage.GetCurID ()) {
				case 3:
					if (SEHPlayerData.Instance.pDiamond >= 200) {
						SEHPlayerData.Instance.pDiamond -= 200;
						SEHPlayerData.Instance.SetPlayerUnlock (m_RoleManage.GetCurID (), "0");
						SEHPlayerData.Instance.SetShopGiftUnLock (ShopGift.RothRoger, 1);
						SEHPlayerData.Instance.Save ();
						m_RoleManage.PlayerAnimShow ();
						ShowBG (false);
					} else {
						if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame () == 0) {
							ShowNoticePanel _pShowNoticePanel = new ShowNoticePanel ();
							_pShowNoticePanel.Init (NoticeType.NotEnough, null, null, GoodType.Diamond);
						} else {
							List<int> _plstTemp = new List<int> ();
							_plstTemp.Add (7);
							UIManager.Instance.GiftClickList (_plstTemp, null, 0, true);
						}
					}
					break;
				case 4:
					if (SEHPlayerData.Instance.pDiamond >= 250) {
						SEHPlayerData.Instance.pDiamond -= 250;
						SEHPlayerData.Instance.SetPlayerUnlock (m_RoleManage.GetCurID (), "0");
						SEHPlayerData.Instance.SetShopGiftUnLock (ShopGift.Edward, 1);
						SEHPlayerData.Instance.Save ();
						m_RoleManage.PlayerAnimShow ();
						ShowBG (false);
					} else {
						if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame () == 0) {
							ShowNoticePanel _pShowNoticePanel = new ShowNoticePanel ();
							_pShowNoticePanel.Init (NoticeType.NotEnough, null, null, GoodType.Diamond);
						} else {
							List<int> _plstTemp = new List<int> ();
							_plstTemp.Add (7);
							UIManager.Instance.GiftClickList (_plstTemp, null, 0, true);
						}
					}
					break;
				}
			} else {
				// Otherwise the role goes through the store. With PublishMentGame 0 the purchase
				// notice calls RMBBuy; else ids 3 and 4 offer gift 10 or 11 when DropA is on and
				// pGameTime is below 3, or DropB is on and pGameTime is at least 3, and any other
				// case falls back to the purchase notice.
				if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame () == 0) {
					ShowNoticePanel _pShowNoticePanel = new ShowNoticePanel ();
					_pShowNoticePanel.Init (NoticeType.Purchase, RMBBuy, null, GoodType.Null);
				} else if (m_RoleManage.GetCurID() == 3) {
					if ((SingletonNoMono<SystemCaller>.Instance.DropA_Function() == 1 && SEHPlayerData.Instance.pGameTime < 3) ||
					  (SingletonNoMono<SystemCaller>.Instance.DropB_Function() == 1 && SEHPlayerData.Instance.pGameTime >= 3)) {
						// A successful gift does not unlock at once; it starts the 0.5 s timer,
						// and Update then marks the role usable and rebuilds the layout.
						UIManager.Instance.GiftClick(10, delegate(bool isbool) {
							if (isbool) {
								m_bIsUnlockChargeRole = true;
								m_fUnlockChargeRoleTime = 0.5f;
							}
						}, 0);
					} else {
						ShowNoticePanel _pShowNoticePanel = new ShowNoticePanel ();
						_pShowNoticePanel.Init (NoticeType.Purchase, RMBBuy, null, GoodType.Null);
					}
				} else if (m_RoleManage.GetCurID() == 4) {
					if ((SingletonNoMono<SystemCaller>.Instance.DropA_Function() == 1 && SEHPlayerData.Instance.pGameTime < 3) ||
					  (SingletonNoMono<SystemCaller>.Instance.DropB_Function() == 1 && SEHPlayerData.Instance.pGameTime >= 3)) {
						UIManager.Instance.GiftClick(11, delegate(bool isbool) {
							if (isbool) {
								m_bIsUnlockChargeRole = true;
								m_fUnlockChargeRoleTime = 0.5f;
							}
						}, 0);
					} else {
						ShowNoticePanel _pShowNoticePanel = new ShowNoticePanel ();
						_pShowNoticePanel.Init (NoticeType.Purchase, RMBBuy, null, GoodType.Null);
					}
				}
			}
		} else if (_obj == btnRight.gameObject) {
			// Ignored while the arrow lock is held; ShowBG sets a 0.5 s timer and Update releases
			// the lock when it expires.
			if (m_bIsLockLRBtn) {
				return;
			}
			m_bIsLockLRBtn = true;
			m_bDirEff10008 = false;
			m_RoleManage.MoveRight ();
			ShowBG (true);
		} else if (_obj == btnLeft.gameObject) {
			if (m_bIsLockLRBtn) {
				return;
			}
			m_bIsLockLRBtn = true;
			m_bDirEff10008 = true;
			m_RoleManage.MoveLeft ();
			ShowBG (true);
		} else if (_obj == btnMineral.gameObject) {
			// The menu hides and drops its models before the mining page opens, and the mining
			// background music replaces the current track.
			Hide ();
			m_RoleManage.HideAllModel ();
			SEHExcavateMine _pSEHExcavateMine = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHExcavateMine> ();
			if (null != _pSEHExcavateMine) {
				SEHAudioManager.Instance.StopBackground ();
				SEHAudioManager.Instance.PlayAudio ("wakuangbeijing", true, true, AudioType.BgMusic);
				_pSEHExcavateMine.Show ();
			}
		} else if (_obj == btnTask.gameObject) {
			SEHTaskPanel _pSEHTaskPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHTaskPanel> ();
			if (null != _pSEHTaskPanel) {
				_pSEHTaskPanel.Show ();
			}
		} else if (_obj == btnTousu.gameObject) {
			SEHComplainPanel _pSEHComplainPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHComplainPanel> ();
			if (null != _pSEHComplainPanel) {
				_pSEHComplainPanel.Show ();
			}
		} else if (_obj == btnSign.gameObject) {
			SEHSignInPanel _pSEHSignInPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHSignInPanel> ();
			if (null != _pSEHSignInPanel) {
				_pSEHSignInPanel.Show ();
			}
		} else if (_obj == btnScore.gameObject||_obj == btnLevel.gameObject) {
			// Both the score button and the level button open the stage page.
			Hide ();
			m_RoleManage.HideAllModel ();
			SEHStagePanel _SEHStagePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHStagePanel> ();
			if (null != _SEHStagePanel) {
				_SEHStagePanel.Show ();
			}
		} else if (_obj == btnSetting.gameObject) {
			SEHSetUpPanel _pSEHSetUpPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHSetUpPanel> ();
			if (null != _pSEHSetUpPanel) {
				_pSEHSetUpPanel.Show ();
			}
		} else if (_obj == btnRole.gameObject) {
			SEHUpgradePanel _pSEHUpgradePanel 
				= GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHUpgradePanel> ();
			// Acts only if the upgrade panel is not already open: that panel receives this panel's
			// role manager, this panel plays its Out animation, and m_bIsMoveRoleUpgrade makes
			// Update slide the model across and then hide this panel.
			if (!_pSEHUpgradePanel.gameObject.activeSelf) {
				_pSEHUpgradePanel.SetRoleManage (m_RoleManage);
				_pSEHUpgradePanel.Show ();
				mAnimator.SetTrigger ("Out");

				m_RoleManage.PlayerAnimIdle ();

				m_bIsMoveRoleUpgrade = true;
			}
		} else if (_obj == btnShop.gameObject) {
			//国内版没有弹出积分兑换，不需要做积分兑换界面，但是国际版需要积分兑换
			if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect () == 1) {
				SEHExchangePanel _pSEHExchangePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHExchangePanel> ();
				if (null != _pSEHExchangePanel) {
					_pSEHExchangePanel.Show ();
				}
			} else {
				SEHShopPanel _pSEHShopPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHShopPanel> ();
				if (null != _pSEHShopPanel) {
					_pSEHShopPanel.Show ();
				}
			}
		} else if (_obj == btnCoinCharge.gameObject) {
			// A coin charge costs coinNumber and adds 1 to 3 points; too few coins open a
			// not-enough notice or gift 5, depending on PublishMentGame.
			if (SEHPlayerData.Instance.pCoin >= coinNumber) {
				SEHPlayerData.Instance.pCoin -= coinNumber;
				AddPlayerUnLockCharge(UnityEngine.Random.Range(1, 4));
				updateScore();
			} else {
				if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 0) {
					ShowNoticePanel _pShowNoticePanel = new ShowNoticePanel();
					_pShowNoticePanel.Init(NoticeType.NotEnough, null, null, GoodType.Coin);
				} else {
					List<int> _plstTemp = new List<int>();
					_plstTemp.Add(5);
					UIManager.Instance.GiftClickList(_plstTemp, null, 0, true);
				}
			}

		} else if (_obj == btnDiaCharge.gameObject) {
			
			// A diamond charge costs diamondNumber and adds 5 to 10 points; Random.Range with
			// integer bounds excludes its upper bound.
			if (SEHPlayerData.Instance.pDiamond >= diamondNumber) {
				SEHPlayerData.Instance.pDiamond -= diamondNumber;
				AddPlayerUnLockCharge(UnityEngine.Random.Range(5, 11));
				updateScore();
			} else {
				if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 0) {
					ShowNoticePanel _pShowNoticePanel = new ShowNoticePanel();
					_pShowNoticePanel.Init(NoticeType.NotEnough, null, null, GoodType.Diamond);
				} else {
					List<int> _plstTemp = new List<int> ();
					_plstTemp.Add (7);	
					UIManager.Instance.GiftClickList (_plstTemp, null, 0, true);
				}
			}

		} else if(_obj == btnAddCoin.gameObject || _obj == btnAddDia.gameObject){
			//获取金币与钻石
			SEHShopPanel shopPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHShopPanel> ();
			// Both plus buttons open the shop and call ChangeGoldItem on it.
			if (null != shopPanel) {
				shopPanel.Show ();
				shopPanel.ChangeGoldItem ();
			}
		} else if (_obj == btnMultiply.gameObject) {
			ShowNoticePanel _pShowNoticePanel = new ShowNoticePanel();
			_pShowNoticePanel.Init (NoticeType.Multiply, null, null, GoodType.Null);
		} else if(_obj == btnMoreGame.gameObject) {
			SingletonNoMono<SystemCaller>.Instance.MoreGameStart_Function();
		} else if(_obj == btnActivity.gameObject) {
			SingletonNoMono<SystemCaller>.Instance.GameActStart_Function();
		}
	}

	/// <summary>
	/// Adds the rolled points to the current model's charge, saves, redraws the bar and replays the
	/// gain effects. Each whole multiple of 4 crossed adds one to the multiplier: going from 6 to
	/// 13 gives 6/4 = 1 and 13/4 = 3 in whole steps, so pMultiplyScore rises by 2, and the bar
	/// shows 0.13 with its handle at 0.13 × 496 − 248 = −183.52.
	/// </summary>
	private void AddPlayerUnLockCharge(int _randValue){
		int old = SEHPlayerData.Instance.pDicPlayerUnLockCharge [m_RoleManage.GetCurModelName ()];
		int oldMultiply = old;
		old += _randValue;
		SEHPlayerData.Instance.SetPlayerUnLockCharge (m_RoleManage.GetCurModelName (), old);
		float fillValue = SEHPlayerData.Instance.pDicPlayerUnLockCharge [m_RoleManage.GetCurModelName ()] / 100f;
		imageUnlockRole.fillAmount = fillValue;
		SEHPlayerData.Instance.Save();

		textEnergyNun.text = old.ToString() + "%";
		imageEnergyItem.fillAmount = fillValue;
		float fW = 496f;
		imageEnergyItem.transform.GetChild(0).localPosition = new Vector3(imageEnergyItem.fillAmount * fW - fW * 0.5f, 0, 0);

		// Turning each effect off and on again re-enables it, so it plays anew on every charge
		// even if it was still active from the last one.
		objChargeEffNum.SetActive(false);
		objChargeEffNum.SetActive(true);

		textChargeEffNum.text = _randValue.ToString();

		objChargeEff.SetActive(false);
		objChargeEff.SetActive(true);

		int oldNum = (oldMultiply - oldMultiply % 4)/4;
		int newNum = (old - old % 4)/4;
		SEHPlayerData.Instance.pMultiplyScore += newNum - oldNum;
		SEHPlayerData.Instance.Save ();

		// Reaching 100 shows the completion effect, pins the bar and text full and starts the 1.3
		// s timer; Update then marks the role usable. A charge above 100 is still stored as
		// computed.
		if (old >= 100|| imageUnlockRole.fillAmount >= 1f) {
			m_eff10016.SetActive(true);
			textEnergyNun.text = "100%";
			imageUnlockRole.fillAmount = 1f;
			m_bIsUnlockChargeRole = true;
			m_fUnlockChargeRoleTime = 1.3f;
		}
    }

	/// <summary>
	/// 获取阶段对应UI显示图片路径
	/// </summary>
	/// <param name="Score">历史最高分</param>
	/// <returns></returns>
	public static string GetStage(int Score)
	{
		// Maps a highest score to a rank sprite path in five bands: up to 2500, up to 10000, up to
		// 45000, up to 95000, and above. For example 3000 gives the second path. Zero and negative
		// scores fall in the first band, so every int yields a path.
		string Stage = string.Empty;
		if (Score <= 2500) {
			Stage = "Prefabs/UI/SEH/Texture/dwjm_3";
		}else if(2500 < Score && Score <= 10000)
        {
			Stage = "Prefabs/UI/SEH/Texture/dwjm_3_2";
		}else if(Score > 10000 && Score <= 45000)
        {
			Stage = "Prefabs/UI/SEH/Texture/dwjm_3_3";
		}else if(Score > 45000 && Score <= 95000)
        {
			Stage = "Prefabs/UI/SEH/Texture/dwjm_3_4";
		}else if (Score > 95000) {
			Stage = "Prefabs/UI/SEH/Texture/dwjm_3_5";
		}
		return Stage;
	}

	/// <summary>
	/// 设置引导使用的物体
	/// </summary>
	/// <param name="_parent">物体父节点</param>
	/// <param name="_vd">按钮时间</param>
	/// <param name="_guidePanelType">引导类型</param>
	public void SetGuideUseObject(Transform _parent,UIButton.VoidDelegate _vd,GuidePanelType _guidePanelType)
	{
		// Moves one menu button under the guide overlay's parent, records a parent in
		// m_lstSaveParent for the later reset, and adds the guide's click handler alongside
		// ButtonClick. Other guide types leave everything unchanged.
		switch (_guidePanelType) {
			case GuidePanelType.FirstGame:
				m_lstSaveParent.Add (btnBegin.transform.parent);
				btnBegin.transform.parent = _parent;
				btnBegin.onClick += _vd;
				break;
			case GuidePanelType.MainGuideTask:
				m_lstSaveParent.Add (btnBegin.transform.parent);
				btnTask.transform.parent = _parent;
				btnTask.onClick += _vd;
				break;
			case GuidePanelType.MainGuideLevel:
				m_lstSaveParent.Add (btnBegin.transform.parent);
				btnLevel.transform.parent = _parent;
				btnLevel.onClick += _vd;
				break;
			case GuidePanelType.MainGuideMineral:
				m_lstSaveParent.Add (btnBegin.transform.parent);
				btnMineral.transform.parent = _parent;
				btnMineral.onClick += _vd;
				break;
			case GuidePanelType.MainGuideUpgrade:
				m_lstSaveParent.Add (btnBegin.transform.parent);
				btnRole.transform.parent = _parent;
				btnRole.onClick += _vd;
				break;
		}
	}

	public void ResetGuideUseObject(UIButton.VoidDelegate _vd,GuidePanelType _guidePanelType)
	{
		// Without a recorded parent there is nothing to restore, so the call returns; after a
		// restore the list is cleared, so calls pair one to one with SetGuideUseObject and the
		// reset uses index 0.
		if (m_lstSaveParent.Count == 0) {
			return;
		}
		switch (_guidePanelType) {
			case GuidePanelType.FirstGame:
				btnBegin.transform.parent = m_lstSaveParent[0];
				btnBegin.onClick -= _vd;
				break;
			case GuidePanelType.MainGuideTask:
				btnTask.transform.parent = m_lstSaveParent[0];
				btnTask.onClick -= _vd;
				break;
			case GuidePanelType.MainGuideLevel:
				btnLevel.transform.parent = m_lstSaveParent[0];
				btnLevel.onClick -= _vd;
				break;
			case GuidePanelType.MainGuideMineral:
				btnMineral.transform.parent = m_lstSaveParent[0];
				btnMineral.onClick -= _vd;
				break;
			case GuidePanelType.MainGuideUpgrade:
				btnRole.transform.parent = m_lstSaveParent[0];
				btnRole.onClick -= _vd;
				break;
		}
		m_lstSaveParent.Clear ();
	}
	//积分变化添加接口
	public void Refresh()
	{
		// Called through IRefreshPlayerData when currencies change. Registration happens at the
		// top of OnCreate, before these texts are looked up, so the null checks let an early
		// refresh pass.
		if (textCoin != null) {
			textCoin.text = SEHPlayerData.Instance.pCoin.ToString ();
		}
		if (textDiamond != null) {
			textDiamond.text = SEHPlayerData.Instance.pDiamond.ToString ();
		}
	}

	//充值相关
	//充值成功
	public void onPurchaseSuccessed(int type){
		// Only the product number this panel ordered through RMBBuy grants the role; other
		// purchase types reported here are ignored.
		if ((type == 10 && m_PayCount == 10) || (type == 11 && m_PayCount == 11)) {
			Debug.LogError ("______礼包下发道具___________");
			RMBGet ();
		}
	}
	//充值失败
	public void onPurchaseFailed(){
		// A failed purchase only logs; the role stays locked and m_PayCount is kept.
		Debug.LogError ("______购买失败___________");
	}
}

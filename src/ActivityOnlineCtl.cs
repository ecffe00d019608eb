/*
 * Talks to a remote activity service for a prize wheel, an egg draw, a summer draw, prize claims,
 * gift codes and complaints, keeping each reply in public fields the UI reads. Each public entry
 * point checks reachability, reports false when offline, and otherwise starts a coroutine that
 * waits a frame, writes a JSON body into the shared Activity_JsonData and yields to PostData.
 * PostData picks the address from a UrlType, posts, and passes the reply to AnalyzeJsonData, which
 * parses it into result fields and fires the one-shot sAction_inside. Most callbacks report true
 * once a reply is handled, so callers read the result fields for the outcome.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;

public class ActivityOnlineCtl : MonoSingleton<ActivityOnlineCtl> {

	/// <summary>
	/// Set only by a UrlActivityOpen reply; a missing key or failed request leaves it false.
	/// </summary>
	private bool b_ActivityEnabled = false;//活动开关
	/// <summary>
	/// Written by the wheel, egg and summer result replies alike, so it holds whichever of those
	/// replies arrived last.
	/// </summary>
	public bool b_SaveSuccessful =false;//抽奖处理成功或失败
	/// <summary>
	/// Filled by the UrlExchange reply together with s_AwardPrize and i_isGoods; all three are
	/// reset when any of the three keys is missing.
	/// </summary>
	public bool b_Successful =false;//兑换返回正确结果成功或失败
	/// <summary>
	/// Complaint callback, kept here because AnalyzeJsonData fires it from the UrlTouShu case
	/// rather than from the coroutine that started the request.
	/// </summary>
	public Action<bool> sAction;

	#region TOUSHU/////////////////////////////////
	//发送版本号等信息连接服务器
	public string Phone_IMEI = string.Empty;
	/// <summary>
	/// The Phone_ identity fields go into every request body unless TestIt is set, in which case
	/// fixed literals are sent instead.
	/// </summary>
	public string Phone_IMSI = string.Empty;
	public string Phone_MAC = string.Empty;
	public string Phone_versionCode = string.Empty;
	public string Phone_channelid = string.Empty;
	public string Phone_model = string.Empty;
	public string Phone_system = string.Empty;

	public string AddChars = string.Empty;
	public string AddCharsFirst = string.Empty;
	public string AddCharsSecond = string.Empty;
	public string AddCharsThird = string.Empty;
	public string AddCharsFourth = string.Empty;
	public string AddCharsFifth = string.Empty;
	#endregion////////////////////////////////////


	//兑换奖品需要的数据
	public string Phone_ActivityType = string.Empty;
	public int Phone_AwardID = -1;
	public string Phone_PhoneNum = string.Empty;
	public string Phone_serName = string.Empty;
	public string Phone_Address = string.Empty;

	//转盘
	public string ExChange = "DuiHuan";//@兑换
	public string RoundZhuanPan = "ZhuanPan";//@大转盘
	public string GoldenEgg = "eggs";//砸金蛋

	public string SummerActivity = "SummerActivity";//@清凉一夏活动

	/// <summary>
	/// Set from the wheel or egg probability reply; the catch branch there puts it back to 1.
	/// </summary>
	public int i_UserEnabled = 1;
	/// <summary>
	/// Shared by the wheel and egg draws, so it holds whichever probability reply was parsed last,
	/// and it can be null after a parse failure.
	/// </summary>
	public List<int> l_Probability = new List<int>(); //概率列表
	/// <summary>
	/// Prize text from the UrlExchange reply, emptied when that reply lacks any required key.
	/// </summary>
	public string s_AwardPrize = string.Empty;
	/// <summary>
	/// Parsed with int.Parse; it falls back to 1, not -1, when the reply lacks a key.
	/// </summary>
	int i_isGoods = -1;
	/// <summary>
	/// Filled only by a UrlClean reply and left at -1 otherwise.
	/// </summary>
	int i_clean = -1;
	string s_sumPrice =string.Empty;

	/// <summary>
	/// Single body buffer for all requests; PostData encodes it before its first yield, so each
	/// builder assigns it directly before starting PostData and no earlier request's body is lost.
	/// </summary>
	private string Activity_JsonData = string.Empty;

	private readonly string ActivityEnabled = "ActivityEnabled";
	private readonly string UserEnabled = "UserEnabled";
	private readonly string Probability = "Probability";
	private readonly string SaveSuccessful = "SaveSuccessful";
	private readonly string Successful = "Successful";
	private readonly string AwardPrize = "AwardPrize";
	private readonly string isGoods = "isGoods";
	private readonly string clean = "clean";
	private readonly string sumPrice = "sumPrice";//@该用户账户总数

	private readonly string IMEI = "IMEI";
	private readonly string imei = "imei";
	private readonly string IMSI = "IMSI";
	private readonly string MAC = "MAC";
	private readonly string versionCode = "versionCode";
	private readonly string channelid = "channelid";

	private readonly string model = "model";
	private readonly string system = "system";
	private readonly string phone = "phone";
	private readonly string Playname = "name";
	private readonly string content = "content";
	private readonly string channelId = "channelId";

	private readonly string UserName = "UserName";
	private readonly string awardCode = "awardCode";
	private readonly string status = "status";
	private readonly string code = "code";
	private readonly string ActivityType = "ActivityType";
	private readonly string AwardID = "AwardID";
	private readonly string PhoneNum = "PhoneNum";
	private readonly string serName = "serName";
	private readonly string Address = "Address";
	/// <summary>
	/// Written by the UrlGetCode reply, which ExchangeAction triggers; "0" and an empty code are
	/// stored when either key is missing.
	/// </summary>
	public string s_status = string.Empty;
	public string s_code = string.Empty;

	private readonly string urlActivityOpen = "http://app.activity-server.example:9448/act/award.php?act=status";//@开启某个活动  "act" = "status"  

	private readonly string urlActivityPower = "http://app.activity-server.example:9448/act/award.php?act=click";//@转盘概率 "act" = "click"  

	private readonly string urlActivityPlate = "http://app.activity-server.example:9448/act/award.php?act=getAward";//@大转盘结果 "act" = "getAward"  

	private readonly string urlExchange = "http://app.activity-server.example:9448/act/award.php?act=exchange";//@兑换奖品 "act"="exchange"   

	private readonly string urlClean = "http://app.activity-server.example:9448/act/award.php?act=clean";//@清空    "act" = "clean"

	private readonly string urlupdate = "http://app.activity-server.example:9448/act/award.php?act=query";//@升级信息    "act" = "query"  

	private readonly string urlTouShu = "http://app.activity-server.example:9448/complain/index.php";//@投诉内容

	private readonly string urlGetCode = "http://app.activity-server.example:9448/act/award.php?act=getCode";//@获取礼包兑换码 "act" = "getCode"  

	private readonly string urlEggsPower = "http://app.activity-server.example:9448/act/award.php?act=eggsclick";

	private readonly string urlEggsPlate = "http://app.activity-server.example:9448/act/award.php?act=getEggsAward";


	/// <summary>
	/// Has the same address as urlActivityPlate, so the summer and wheel results reach one
	/// endpoint, told apart by the ActivityType field in the body.
	/// </summary>
	private readonly string urlSummerPlate = "http://app.activity-server.example:9448/act/award.php?act=getAward";

	/// <summary>
	/// Calls the system caller for basic phone information once when the component starts.
	/// </summary>
	void Start()
	{
		SingletonNoMono<SystemCaller>.Instance.PhoneBasicInformation();
	}

	/// <summary>
	/// PostData and AnalyzeJsonData both switch on these values, so a new endpoint needs a case in
	/// each.
	/// </summary>
	private enum UrlType
	{
		NotThing=0,
		UrlActivityOpen,
		UrlActivityPower,
		UrlActivityPlate,
		UrlExchange,
		UrlClean,
		Urlupdate,
		UrlTouShu,
		UrlGetCode,
		UrlEggsPower,
		UrlEggPlate,
		/// <summary>
		/// Set explicitly to 12, so no member has the value 11.
		/// </summary>
		UrlSummerPlate = 12
	}

	string OnlineDay = "OnlineDay";
	string OnlineTime = "OnlineTime";

	/// <summary>
	/// When set, request bodies carry fixed literal identities and PostData and AnalyzeJsonData log
	/// the body and reply as errors.
	/// </summary>
	private bool TestIt =false;
	private bool TestActivity =false;

	//--------------------------------公共------------------------------------------

	private bool CheckInternetConnect()
	{
		// Only reports whether the device has any network route; reaching the server is tested by
		// the request itself.
		return Application.internetReachability == NetworkReachability.NotReachable ? false : true;
	}

	//投诉相关
	public void TouShuContextInfo(string _Phone_PhoneNum,string _Phone_PlayerName,string _Phone_TouShuContent)
	{
		// Phone_PhoneNum and Phone_PlayerName are shared with ServerContextInfo, so whichever of
		// the two was called last decides what both requests send.
		Phone_PhoneNum = _Phone_PhoneNum;
		Phone_PlayerName = _Phone_PlayerName;

		Phone_TouShuContent = _Phone_TouShuContent;
	}
	/// <summary>
	/// Offline, the callback runs at once with false; online, it runs later from AnalyzeJsonData,
	/// after the reply arrives.
	/// </summary>
	public void TouShuAction(Action<bool> _saction = null)
	{
		if(CheckInternetConnect())
		{
			StartCoroutine(TouShuActionState_Data(_saction));
		}
		else{
			if(_saction != null)
			{
				_saction(false);
				_saction = null;
			}
		}
	}
	IEnumerator TouShuActionState_Data(Action<bool> _saction = null)
	{
		// Replaces any complaint callback still waiting, so if two complaints overlap only the
		// latest callback is told of a reply.
		sAction = _saction;
		yield return 0;
		yield return StartCoroutine(TouShuActionStart(_saction));
	}

	/// <summary>
	/// The complaint body uses the lowercase imei key and channelId, unlike the other requests, and
	/// carries no IMSI, MAC or version.
	/// </summary>
	IEnumerator TouShuActionStart(Action<bool> _saction = null)
	{
		yield return 0;
		JsonData data = new JsonData();
		data[imei] = Phone_IMEI;
		data[phone] = Phone_PhoneNum;
		data[Playname] = Phone_PlayerName ;
		data[content] = Phone_TouShuContent;
		data[channelId] = Phone_channelid;

		Activity_JsonData = JsonMapper.ToJson(data);
		
		yield return StartCoroutine(PostData(UrlType.UrlTouShu));
	}



	//发奖相关
	public string Phone_TouShuContent = string.Empty;
	public string Phone_PlayerName = string.Empty;
	public string Phone_Awardaddress = string.Empty;

	/// <summary>
	/// Set by PhoneBaseJsonBackToServer when a draw result is reported, then sent as AwardID by
	/// ServerActionStart, so a prize claim after a draw reuses that draw's award id.
	/// </summary>
	public int Awardid =-1;
	public string Phone_awardCode = string.Empty;


	/// <summary>
	/// Holds contact details for the next ServerAction; nothing is sent until ServerAction is
	/// called.
	/// </summary>
	public void ServerContextInfo(string _Phone_PhoneNum,string _Phone_PlayerName,string _Phone_Awardaddress)
	{
		Phone_PhoneNum = _Phone_PhoneNum;
		Phone_PlayerName = _Phone_PlayerName;
		Phone_Awardaddress = _Phone_Awardaddress;
	}
	//提交兑奖信息
	public void ServerAction(string ACType = "",Action<bool> _saction = null)
	{
		if(CheckInternetConnect())
		{
			StartCoroutine(ServerAction_Data(ACType,_saction));
		}
		else{
			if(_saction != null)
			{
				_saction(false);
				_saction = null;
			}
		}
	}

	/// <summary>
	/// Waits one frame before building the body, and the body builder waits another.
	/// </summary>
	IEnumerator ServerAction_Data(string ACType,Action<bool> _saction = null)
	{
		yield return 0;
		yield return StartCoroutine(ServerActionStart(ACType,_saction));
	}
	
	IEnumerator ServerActionStart(string ACType,Action<bool> _saction = null)
	{
		yield return 0;
		
		JsonData data = new JsonData();
		if(!TestIt)
		{
			data[IMEI] = Phone_IMEI;
			data[IMSI] = Phone_IMSI;
			data[MAC] = Phone_MAC;
			data[versionCode] = Phone_versionCode;
			data[channelid] = Phone_channelid;
		}
		else{
			data[IMEI] = "860000000000001";
			data[IMSI] = "460000000000001";
			data[MAC] = "00:00:5e:00:53:01";
			data[versionCode] = "100";
			data[channelid] = "6000001";
		}
		data[ActivityType] = ACType;
		// Awardid stays -1 until a draw result has been reported through one of the AwardID
		// methods.
		data[AwardID] = Awardid;
		data[PhoneNum] = Phone_PhoneNum;
		data[UserName] = Phone_PlayerName;
		data[Address] = Phone_Awardaddress;

		Activity_JsonData = JsonMapper.ToJson(data);

		// Replies to this request land in b_Successful, s_AwardPrize and i_isGoods.
		yield return StartCoroutine(PostData(UrlType.UrlExchange));

		// Reports true after any reply, even a failed request, because PostData finishes either
		// way.
		if(_saction != null)
		{
			_saction(true);
			_saction = null;
		}
	}

	//金蛋
	public void EggProbabilityPowerState(Action<bool> _saction)
	{
		if (CheckInternetConnect ()) 
		{
			StartCoroutine (EggProbabilityPower (_saction));
		} 
		else 
		{
			if (_saction != null) 
			{
				_saction (false);
				_saction = null;
			}
		}
	}

	/// <summary>
	/// The empty lambda fills the sAction_inside slot, which AnalyzeJsonData fires and then clears
	/// once the probability reply is stored.
	/// </summary>
	IEnumerator EggProbabilityPower(Action<bool> _sactionn = null)
	{
		yield return 0;
		yield return StartCoroutine(EggProbability(GoldenEgg,UrlType.UrlEggsPower, (int index) => {
			
		}));
		// By now l_Probability and i_UserEnabled hold the egg reply or the catch branch's
		// fallbacks.
		if (_sactionn != null)
		{
			_sactionn(true);
			_sactionn = null;
		}
	}

	IEnumerator EggProbability(string ACType,UrlType urlType, Action<int> i_saction = null)
	{
		// Overwrites the shared slot, so a second probability or status request started before
		// this reply replaces this callback.
		sAction_inside = i_saction;
		yield return 0;
		Activity_JsonData = JsonMapper.ToJson(PhoneBasePowerJson(ACType));
		yield return StartCoroutine(PostData(urlType));
	}

	/// <summary>
	/// Sends the chosen egg prize id; the outcome is read from b_SaveSuccessful once the callback
	/// runs.
	/// </summary>
	public void EggAwardID(int ID,Action<bool> _saction = null)
	{
		if (CheckInternetConnect ()) 
		{
			StartCoroutine (EggPostAwardID(GoldenEgg,UrlType.UrlEggPlate, ID, _saction));
		} 
		else 
		{
			if (_saction != null) 
			{
				_saction (false);
				_saction = null;
			}
		}
	}

	/// <summary>
	/// Storing the id in Awardid happens while the body is built, before the post, so it changes
	/// even if the request later fails.
	/// </summary>
	IEnumerator EggPostAwardID(string ACType, UrlType urlType, int ID = -1,Action<bool> _saction = null)
	{
		yield return 0;

		Activity_JsonData = JsonMapper.ToJson (PhoneBaseJsonBackToServer(ACType, ID));
		yield return StartCoroutine(PostData(urlType));

		if (_saction != null)
		{
			_saction(true);
			_saction = null;
		}
	}




	//-----------------大转盘活动-----------------------------------
	//查看大转盘概率
	public void ZhuanPanProbabilityPowerState(Action<bool> _saction)
	{
		// Fetches wheel odds into l_Probability and i_UserEnabled; the callback's true means only
		// that the reply was processed.
		if (CheckInternetConnect ()) 
		{
			StartCoroutine (ZhuanPanProbabilityPower (_saction));
		} 
		else 
		{
			if (_saction != null) 
			{
				_saction (false);
				_saction = null;
			}
		}
	}

	IEnumerator ZhuanPanProbabilityPower(Action<bool> _sactionn = null)
	{
		yield return 0;
		// The empty lambda gives AnalyzeJsonData a callback to fire and clear after the reply.
		yield return StartCoroutine(ZhuanPanProbability(RoundZhuanPan,UrlType.UrlActivityPower, (int index) => {
		
		}));
		if (_sactionn != null)
		{
			_sactionn(true);
			_sactionn = null;
		}
	}

	/// <summary>
	/// Differs from EggProbability only in the values its callers pass, so both write the same
	/// shared fields.
	/// </summary>
	IEnumerator ZhuanPanProbability(string ACType,UrlType urlType, Action<int> i_saction = null)
	{
		sAction_inside = i_saction;
		yield return 0;
		Activity_JsonData = JsonMapper.ToJson(PhoneBasePowerJson(ACType));
		yield return StartCoroutine(PostData(urlType));
	}

	//向后台发送获奖结果
	public void ZhuanPanAwardID(int ID,Action<bool> _saction = null)
	{
		// Reports the wheel prize id to the service; b_SaveSuccessful then holds whether the
		// service confirmed it.
		if (CheckInternetConnect ()) 
		{
			StartCoroutine (ZhuanPanPostAwardID(RoundZhuanPan,UrlType.UrlActivityPlate, ID, _saction));
		} 
		else 
		{
			if (_saction != null) 
			{
				_saction (false);
				_saction = null;
			}
		}
	}

	/// <summary>
	/// Same flow as EggPostAwardID and SummerPostAwardID, differing only in ActivityType and
	/// endpoint.
	/// </summary>
	IEnumerator ZhuanPanPostAwardID(string ACType, UrlType urlType, int ID = -1,Action<bool> _saction = null)
	{
		yield return 0;

		Activity_JsonData = JsonMapper.ToJson (PhoneBaseJsonBackToServer(ACType, ID));
		yield return StartCoroutine(PostData(urlType));

		if (_saction != null)
		{
			_saction(true);
			_saction = null;
		}
	}


	/// <summary>
	/// The summer result posts to the wheel result address, with SummerActivity as its
	/// ActivityType.
	/// </summary>
	public void SummerAwardID(int ID,Action<bool> _saction = null)
	{
		if (CheckInternetConnect ()) 
		{
			StartCoroutine (SummerPostAwardID(SummerActivity,UrlType.UrlSummerPlate, ID, _saction));
		} 
		else 
		{
			if (_saction != null) 
			{
				_saction (false);
				_saction = null;
			}
		}
	}

	IEnumerator SummerPostAwardID(string ACType, UrlType urlType, int ID = -1,Action<bool> _saction = null)
	{
		yield return 0;
		
		Activity_JsonData = JsonMapper.ToJson (PhoneBaseJsonBackToServer(ACType, ID));
		yield return StartCoroutine(PostData(urlType));
		
		if (_saction != null)
		{
			_saction(true);
			_saction = null;
		}
	}


	//-----------------------------兑换奖品--------------------------------------

	public void ExchangeContextInfo(string _Phone_ExchangeCode)
	{
		// The code is sent only when ExchangeAction runs; until then it just waits in
		// Phone_awardCode.
		Phone_awardCode = _Phone_ExchangeCode;
	}

	/// <summary>
	/// Uses the UrlGetCode request, not UrlExchange, so its results appear in s_status and s_code.
	/// </summary>
	public void ExchangeAction(Action<bool> _saction = null)
	{
		if(CheckInternetConnect())
		{
			StartCoroutine(Exchange_Data(ExChange, _saction));
		}
		else{
			if(_saction != null)
			{
				_saction(false);
				_saction = null;
			}
		}
	}

	IEnumerator Exchange_Data(string ACType ,Action<bool> _saction = null)
	{
		yield return 0;
		yield return StartCoroutine(ExchangeStart(ACType,_saction));
	}
	
	IEnumerator ExchangeStart(string ACType,Action<bool> _saction = null)
	{
		yield return 0;
		
		JsonData data = new JsonData();
		// Unlike the other builders this body carries awardCode and no MAC, and the code is sent
		// even when TestIt is set.
		if(!TestIt)
		{
			data[IMEI] = Phone_IMEI;
			data[IMSI] = Phone_IMSI;
			data[awardCode] = Phone_awardCode;
			data[versionCode] = Phone_versionCode;
			data[channelid] = Phone_channelid;
		}
		else{
			data[IMEI] = "860000000000001";
			data[IMSI] = "460000000000001";
			data[awardCode] = Phone_awardCode;
			data[versionCode] = "100";
			data[channelid] = "6000001";
		}

		Activity_JsonData = JsonMapper.ToJson(data);
		
		yield return StartCoroutine(PostData(UrlType.UrlGetCode));
		
		// True means a reply was handled; s_status and s_code say whether the code was accepted.
		if(_saction != null)
		{
			_saction(true);
			_saction = null;
		}
	}





	void ActivityFlagCtl(int Ac_index,bool flag = true)
	{
	}

	/// <summary>
	/// The only builder that adds userType "2"; CheckAcivityOpen uses it for the activity status
	/// request.
	/// </summary>
	JsonData PhoneBaseJson(string ACType)
	{
		JsonData data = new JsonData();
		if(!TestIt)
		{
			data[IMEI] = Phone_IMEI;
			data[IMSI] = Phone_IMSI;
			data[MAC] = Phone_MAC;
			data[versionCode] = Phone_versionCode;
			data[channelid] = Phone_channelid;
			data[userType] = "2";
		}
		else{
			data[IMEI] = "860000000000001";
			data[IMSI] = "460000000000001";
			data[MAC] = "00:00:5e:00:53:01";
			data[versionCode] = "100";
			data[channelid] = "6000001";
			data[userType] = "2";
		}

		data[ActivityType] = ACType;
		return data;
	}

	/// <summary>
	/// Produces the same fields as PhoneBaseJson except userType.
	/// </summary>
	JsonData PhoneBasePowerJson(string ACType)
	{
		JsonData data = new JsonData();
		if(!TestIt)
		{
			data[IMEI] = Phone_IMEI;
			data[IMSI] = Phone_IMSI;
			data[MAC] = Phone_MAC;
			data[versionCode] = Phone_versionCode;
			data[channelid] = Phone_channelid;
		}
		else{
			data[IMEI] = "860000000000001";
			data[IMSI] = "460000000000001";
			data[MAC] = "00:00:5e:00:53:01";
			data[versionCode] = "100";
			data[channelid] = "6000001";
		}
		data[ActivityType] = ACType;
		return data;
	}

	/// <summary>
	/// Besides building the body, records id in Awardid, which ServerActionStart later sends as
	/// AwardID.
	/// </summary>
	JsonData PhoneBaseJsonBackToServer(string ACType,int id)
	{
		JsonData data = new JsonData();
		if(!TestIt)
		{
			data[IMEI] = Phone_IMEI;
			data[IMSI] = Phone_IMSI;
			data[MAC] = Phone_MAC;
			data[versionCode] = Phone_versionCode;
			data[channelid] = Phone_channelid;
		}
		else{
			data[IMEI] = "860000000000001";
			data[IMSI] = "460000000000001";
			data[MAC] = "00:00:5e:00:53:01";
			data[versionCode] = "100";
			data[channelid] = "6000001";
		}
		
		data[ActivityType] = ACType;
		Awardid = id;
		data[AwardID] = id;
		return data;
	}

	/// <summary>
	/// Posts the status request; the reply sets b_ActivityEnabled, then the given callback fires
	/// with 1.
	/// </summary>
	IEnumerator CheckAcivityOpen(string ACType, UrlType urlType, Action<int> i_saction = null)
	{
		sAction_inside = i_saction;
		yield return 0;
		//活动开关
		Activity_JsonData = JsonMapper.ToJson(PhoneBaseJson(ACType));
		yield return StartCoroutine(PostData(urlType));
	}

	IEnumerator CheckActivityClean(string ACType, UrlType urlType ,int Ac_index, Action<int> i_saction = null)
	{
		sAction_inside = i_saction;
		yield return 0;
	}
	

	/// <summary>
	/// One-shot callback slot: AnalyzeJsonData invokes it with 1 after any reply type and then sets
	/// it to null.
	/// </summary>
	public Action<int> sAction_inside;

	private readonly string userType = "userType"; 

	/// <summary>
	/// The content type header tells the service the body is JSON; the body must be set before this
	/// coroutine starts.
	/// </summary>
	IEnumerator PostData(UrlType uType)
	{
		Dictionary<string,string> JsonDic = new Dictionary<string, string>();
		JsonDic.Add("Content-Type","application/json");
		if(TestIt){Debug.LogError("Activity_JsonData="+Activity_JsonData);}
		// Encoded before any yield, so a later change to Activity_JsonData does not alter this
		// request.
		byte[] post_data = Encoding.UTF8.GetBytes(Activity_JsonData);
		string t_urt = string.Empty;
		switch (uType)
		{
		case UrlType.UrlActivityOpen:
			t_urt = urlActivityOpen;
			break;
		case UrlType.UrlActivityPower:
			t_urt = urlActivityPower;
			break;
			
		case UrlType.UrlActivityPlate:
			t_urt = urlActivityPlate;
			break;
			
		case UrlType.UrlExchange:
			t_urt = urlExchange;
			break;
			
		case UrlType.UrlClean:
			t_urt = urlClean;
			break;
			
        case UrlType.Urlupdate:
			t_urt = urlupdate;
			break;

        case UrlType.UrlTouShu:
			t_urt = urlTouShu;
			break;

        case UrlType.UrlGetCode:
			t_urt = urlGetCode;
			break;
			
        case UrlType.UrlEggsPower:
			t_urt = urlEggsPower;
			break;
			
        case UrlType.UrlEggPlate:
			t_urt = urlEggsPlate;
			break;
			
        case UrlType.UrlSummerPlate:
			t_urt = urlSummerPlate;
			break;
			
		// An unknown UrlType leaves the address empty; the request then fails and AnalyzeJsonData
		// gets empty content.
		default:
			t_urt = string.Empty;
			break;
		}
		
		// Passing body bytes makes WWW send a POST; yielding it waits until the transfer ends or
		// fails.
		WWW www = new WWW(t_urt,post_data,JsonDic);
		yield return www;
		
		// Any transport error is turned into empty content, which AnalyzeJsonData replaces with a
		// marker object so each case falls back to its defaults.
		if(www.error != null)
		{
			AnalyzeJsonData(string.Empty,uType);
		}
		else{
			AnalyzeJsonData(www.text,uType);
		}
		// Disposed only after the text is read, because AnalyzeJsonData runs synchronously from
		// here.
		www.Dispose();
		
		yield return 0;
	}
	
	private void AnalyzeJsonData(string content,UrlType uType)
	{
		if(TestIt){Debug.LogError("content="+content+" utype="+uType);}
		if(string.IsNullOrEmpty(content))
		{
			// The marker object has none of the expected keys, so every key check fails; for
			// UrlTouShu the marker text itself is the failure signal.
			content = "{\"NoJsonContent\":true}";
		}
		switch (uType)
		{
		case UrlType.UrlActivityOpen:

			JsonData j_data = JsonMapper.ToObject(content);
			if(CheckJsonDataHasKey(j_data,ActivityEnabled))
			{
				// The value is read back as text and parsed; text other than true or false makes
				// bool.Parse throw.
				b_ActivityEnabled = bool.Parse(j_data[ActivityEnabled].ToString ());
			}
			else
			{
				b_ActivityEnabled = false;
			}
			break;
		case UrlType.UrlActivityPower:
			OBActivityPower o = new OBActivityPower();
			try
			{
				// Clears the old list first, so anyone still holding that list sees it emptied
				// even when parsing then fails.
				if (l_Probability != null) 
				{
					l_Probability.Clear ();
				}
				o = JsonMapper.ToObject<OBActivityPower>(content);
				l_Probability = o.Probability;
				i_UserEnabled = o.UserEnabled;
			}
			catch
			{
				// A parse failure leaves the list null rather than empty, so readers of
				// l_Probability must check for null.
				l_Probability = null;
				i_UserEnabled = 1;
			}
			break;
			
		case UrlType.UrlActivityPlate:
			j_data = JsonMapper.ToObject(content);
			if(CheckJsonDataHasKey(j_data,SaveSuccessful))
			{
				b_SaveSuccessful = bool.Parse(j_data[SaveSuccessful].ToString ());
			}
			else
			{
				b_SaveSuccessful = false;
			}
			break;
			
		case UrlType.UrlExchange:
			j_data = JsonMapper.ToObject(content);
			// All three keys must be present; if any is missing, all three fields get their
			// fallbacks together.
			if(CheckJsonDataHasKey(j_data,Successful) && CheckJsonDataHasKey(j_data,AwardPrize) && CheckJsonDataHasKey(j_data,isGoods))
			{
				b_Successful = bool.Parse(j_data[Successful].ToString ());
				s_AwardPrize = j_data[AwardPrize].ToString ();
				i_isGoods = int.Parse (j_data [isGoods].ToString ());
			}
			else
			{
				b_Successful = false;
				s_AwardPrize = string.Empty;
				i_isGoods = 1;
			}
			break;
			
		case UrlType.UrlClean:
			j_data = JsonMapper.ToObject(content);
			if(CheckJsonDataHasKey(j_data,clean) && CheckJsonDataHasKey(j_data,sumPrice))
			{
				i_clean = int.Parse (j_data[clean].ToString ());
				s_sumPrice = j_data[sumPrice].ToString ();
			}
			else
			{
				i_clean = -1;
				s_sumPrice = string.Empty;
			}
			break;
			
		case UrlType.Urlupdate:

			break;

		case UrlType.UrlTouShu:
			if(sAction != null)
			{
				// True for any non-empty reply, since only the marker text contains NoJsonContent;
				// the reply body is not checked further.
				sAction(!content.Contains("NoJsonContent"));
			}
			break;

		case UrlType.UrlGetCode:
			j_data = JsonMapper.ToObject(content);
			if(CheckJsonDataHasKey(j_data,status) && CheckJsonDataHasKey(j_data,code))
			{
				s_status = j_data[status].ToString ();
				s_code = j_data [code].ToString ();
			}
			else
			{
				// A missing key is shown as status "0" with an empty code.
				s_status = "0";
				s_code = string.Empty;
			}
			break;
		
		case UrlType.UrlEggsPower:
			OBActivityPower ob = new OBActivityPower();
			try
			{
				if (l_Probability != null) 
				{
					l_Probability.Clear ();
				}
				ob = JsonMapper.ToObject<OBActivityPower>(content);
				l_Probability = ob.Probability;
				i_UserEnabled = ob.UserEnabled;
			}
			catch
			{
				l_Probability = null;
				i_UserEnabled = 1;
			}
			break;
			
		case UrlType.UrlEggPlate:
			j_data = JsonMapper.ToObject(content);
			if(CheckJsonDataHasKey(j_data,SaveSuccessful))
			{
				b_SaveSuccessful = bool.Parse(j_data[SaveSuccessful].ToString ());
			}
			else
			{
				b_SaveSuccessful = false;
			}
			break;
			
		case UrlType.UrlSummerPlate:
			j_data = JsonMapper.ToObject(content);
			if(CheckJsonDataHasKey(j_data,SaveSuccessful))
			{
				b_SaveSuccessful = bool.Parse(j_data[SaveSuccessful].ToString ());
			}
			else
			{
				b_SaveSuccessful = false;
			}
			break;
			
		default:
			
			break;
		}
		// Runs after every reply type, failed ones included, so a waiting caller always resumes.
		if(sAction_inside != null)
		{
			sAction_inside (1);
			sAction_inside = null;
		}
	}
	
	/// <summary>
	/// Returns true only when the JSON value can be used as a dictionary that has the key; any
	/// other value returns false.
	/// </summary>
	bool CheckJsonDataHasKey(JsonData _jsondata,string key)
	{
		bool _flag = false;
		System.Collections.IDictionary _dic = _jsondata as System.Collections.IDictionary;
		if (_dic == null) {
			return _flag;		
		}
		if (_dic.Contains (key)) {
			_flag = true;
		}
		return _flag;
	}
	
	/// <summary>
	/// Target for typed parsing of probability replies; the field names must match the reply's JSON
	/// keys.
	/// </summary>
	private class OBActivityPower
	{
		public int UserEnabled;
		
		public List<int> Probability;
	}
	
	/// <summary>
	/// Logs the identity fields at error level, so the output appears even where only errors are
	/// shown.
	/// </summary>
	public void DebugPhoneInformation()
	{
		Debug.LogError ("Phone_IMEI="+Phone_IMEI+"\n Phone_IMSI="+Phone_IMSI+"\n Phone_MAC="+Phone_MAC+"\n Phone_versionCode="+Phone_versionCode+"\n Phone_channelid="+Phone_channelid);
	}
}

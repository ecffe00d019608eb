/*
 * Holds the single-player save state: public fields for currencies, items, missions and flags,
 * plus four keyed tables kept both in private dictionaries and as delimited text in public string
 * fields. Each Set method updates its dictionary and then rebuilds the whole string from it. The
 * matching getters parse the string back, so after the public fields are reloaded the strings are
 * what the dictionaries are rebuilt from. Load refreshes role capacities and resets the daily
 * missions when the stored day differs from today. Save tells every registered IRefreshPlayerData
 * listener to refresh, and getGood routes item grants to counters, saves and open panels.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 单机数据
/// </summary>
public class SEHPlayerData: LocalDataBase<SEHPlayerData>
{
	public bool pIsSignIn;
	public string pPlayerModelName;
	/// <summary>
	/// Pipe-separated slots read by index; getGood writes "0" into slot 3 or 4 when a role is
	/// granted, and the default "0|1|1|2|2" has five slots.
	/// </summary>
	public string pPlayerUnLock;
	/// <summary>
	/// Text form of m_DicPlayerUnLockCharge as "name:value" pairs joined by '|', rebuilt on every
	/// SetPlayerUnLockCharge call.
	/// </summary>
	public string pPlayerUnLockCharge;
	public int pHighestScore;
	public int pLastScroe;
	/// <summary>
	/// Starts at 1 and grows by 25 for each role granted through getGood.
	/// </summary>
	public int pMultiplyScore; //分数加成
	public int pHoeCount;
	public int pCoin;
	public int pDiamond;
	public int pMagnet;
	public int pDoublePoint;
	public int pSuper;
	public int pDoubleCoin;
	public int pRevivePillCount;
	public float pCoinAdd;
	public int pGuideID;
	public bool pIsGuide;
	public string pPlayerBgMusic;
	public string pPlayerSound;
	public string pDateDay;
	/// <summary>
	/// Written only through SetExcavateTime in invariant-culture form, which is the layout
	/// pExcavateTime parses.
	/// </summary>
	public string excavateTime;

	/// <summary>
	/// Text form of m_ShopGiftUnLock as "id:value" pairs joined by '|'.
	/// </summary>
	public string pShopPay;
	public bool pIsFirstExcavate;
	
	public int pGameGift = 0;
	public int WeChatGift = 0;  //微信弹窗标识
	public int OfficialPanelOut = 0;    //面板出现标识
	public int reviveTime=3;//复活次数
	public int pGameTime=1;// 增加一个参数，游戏进行的次数
	public bool pInputOut = false;//页面退出标志
	public bool isVictory_flag=false;//是否到达里程碑标识
	public int totalTime=0;
	public ExcavateType isExcavate = ExcavateType.NoExcavate;
	//签到玉佩标记
	public int pSignInDate;
	//任务标识
	public MissionType pMission1;
	public MissionType pMission2;
	public MissionType pMission3;
	public MissionType pMission4;
	public int pMissionScore;
	public int pScoreReward;
	public int pMissionCoin;
	public int pCoinReward;
	public int pMissionNPCCount;
	public int pNPCCountReward;
	
	/// <summary>
	/// Per role "name:super:doubleCoin:magnet:doublePoint", entries joined by '|';
	/// GetRoleCapacityLevel reads fields in this order.
	/// </summary>
	public string pRoleCapacityLevel;
	public string pRoleMaxLevel;
	
	/// <summary>
	/// In-memory mirrors of pShopPay, pPlayerUnLockCharge, pRoleCapacityLevel and pRoleMaxLevel;
	/// every setter rewrites the matching string from the whole dictionary.
	/// </summary>
	private Dictionary<ShopGift, int> m_ShopGiftUnLock = new Dictionary<ShopGift, int>();
	private Dictionary<string, int> m_DicPlayerUnLockCharge = new Dictionary<string, int>();
	
	private Dictionary<string, RoleCapacityLevelData> m_dicRoleCapacityLevel = new Dictionary<string, RoleCapacityLevelData>();
	private Dictionary<string, RoleMaxLevelData> m_dicRoleMaxLevel = new Dictionary<string, RoleMaxLevelData>();
	
	/// <summary>
	/// Listeners refreshed after each Save, in registration order.
	/// </summary>
	private List<IRefreshPlayerData> m_lstInterface = new List<IRefreshPlayerData>();

	public SEHPlayerData()
	{
		pPlayerModelName = "1101";
		pPlayerUnLock = "0|1|1|2|2";
		
		InitRoleCapacityLevel();

		pHighestScore = 0;
		pLastScroe = 0;
		pMultiplyScore = 1;
		pSignInDate = 0;
		pMission1 = MissionType.NoFinsh;
		pMission2 = MissionType.NoFinsh;
		pMission3 = MissionType.NoFinsh;
		pCoin = 0;
		pDiamond = 0;
		pMagnet = 0;
		pDoublePoint = 0;
		pSuper = 0;
		pDoubleCoin = 0;
		pRevivePillCount =1;
		// When this call returns 1, the item and currency counts start at 50000 instead of the
		// defaults set just above.
		if( SingletonNoMono<SystemCaller>.Instance.BTOffice() == 1 )
		{
			pRevivePillCount = 50000;
			pCoin = 50000;
			pDiamond = 50000;
			pMagnet = 50000;
			pDoublePoint = 50000;
			pSuper = 50000;
			pDoubleCoin = 50000;
		}
		
		// Clearing first is harmless because InitRoleCapacityLevel ends in SetRoleCapacityLevel,
		// which rebuilds the string from all dictionary entries.
		pRoleCapacityLevel = string.Empty;
		InitRoleCapacityLevel();
		
		pRoleMaxLevel = string.Empty;
		InitRoleMaxLevel();
		
		// Seeds the charge table, so pPlayerUnLockCharge becomes "2101:0|3101:0".
		SetPlayerUnLockCharge("2101", 0);
		SetPlayerUnLockCharge("3101", 0);
		// The constructor stores the current time, so pExcavateTime can parse from the first
		// access.
		SetExcavateTime(DateTime.Now);
		totalTime = 0;
		isExcavate = ExcavateType.NoExcavate;

		pPlayerBgMusic = "1";
		pPlayerSound = "1";
		pDateDay = string.Empty;
		InitShopPay();
		pCoinAdd = 1;
		pIsSignIn = false;
		pIsGuide = true;
		pGuideID = 0;
		pHoeCount = 1;
		
		pMissionScore = 100;
		pScoreReward = 20;
		pMissionCoin = 10;
		pCoinReward = 20;
		pMissionNPCCount = 1;
		pNPCCountReward = 20;
		pIsFirstExcavate = true;
		pGameGift = 0;

		WeChatGift = 0;
		OfficialPanelOut = 0;
		reviveTime = 3;
		pGameTime = 1;
		pInputOut = false;
		isVictory_flag = false;

	}

	private static SEHPlayerData mInstance = null;

	/// <summary>
	/// Creates the object lazily with the constructor defaults; the getter itself does not call
	/// Load.
	/// </summary>
	public static SEHPlayerData Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new SEHPlayerData();
			}
			return mInstance;
		}
	}

	private void InitShopPay()
	{
		// Seeds gift ids 1 through 16 with 0; each one is new to the dictionary here, so the
		// config check in SetShopGiftUnLock is not reached.
		for(int i = 1; i <= 16; i++)
		{
			SetShopGiftUnLock((ShopGift)i, 0);
		}
	}
	
	/// <summary>
	/// 商店购买数据解析
	/// </summary>
	/// <value>The p shop pay unlock.</value>
	public Dictionary<ShopGift, int> pShopGiftUnLock
	{
		get
		{
			// Parses pShopPay into the shared dictionary and returns that same instance; for
			// example "1:0|2:3" yields {1:0, 2:3}, and keys missing from the string keep their old
			// values.
			string[] strShopPay = pShopPay.Split('|');

			for(int i = 0; i < strShopPay.Length; i++)
			{
				string[] strShopGift = strShopPay[i].Split(':');
				if(!m_ShopGiftUnLock.ContainsKey((ShopGift)int.Parse(strShopGift[0])))
				{
					m_ShopGiftUnLock.Add((ShopGift)int.Parse(strShopGift[0]), int.Parse(strShopGift[1]));
				}
				else
				{
					m_ShopGiftUnLock[(ShopGift)int.Parse(strShopGift[0])] = int.Parse(strShopGift[1]);
				}
			}
			return m_ShopGiftUnLock;
		}
	}

	/// <summary>
	/// 更改购买到的物品
	/// </summary>
	/// <param name="_shopGift"></param>
	/// <param name="_value"></param>
	public void SetShopGiftUnLock(ShopGift _shopGift, int _value)
	{
		if(m_ShopGiftUnLock.ContainsKey(_shopGift))
		{
			// Looks up config entry 200 plus the gift id, so gift 5 reads entry 205; when its
			// spill flag is true, an existing count is left unchanged.
			if(!ConfigDataT<SEHGiftData>.dataMap[200 + (int)_shopGift].spill)
			{
				m_ShopGiftUnLock[_shopGift] = _value;
			}
		}
		else
		{
			m_ShopGiftUnLock.Add(_shopGift, _value);
		}
		
		string str = string.Empty;
		int num = 0;
		foreach(ShopGift shopGift in m_ShopGiftUnLock.Keys)
			{
			str += ((int)shopGift).ToString() + ":" + m_ShopGiftUnLock[shopGift].ToString();
	
		
				
			// Adds the separator after every entry except the last, giving "1:0|2:0" for two
			// entries.
			if(num < m_ShopGiftUnLock.Count - 1)
			{
				str += "|";
			}
			
			++num;
		}
		pShopPay = str;
	}
	public DateTime pExcavateTime
	{
		get
		{
			// Expects the invariant "MM/dd/yyyy HH:mm:ss" layout from SetExcavateTime: the date
			// part is split on '/' into month, day and year, and the time part on ':'.
			string[] strDateTime = excavateTime.Split(' ');
			string[] strDateDay = strDateTime[0].Split('/');
			string[] strTime = strDateTime[1].Split(':');
			
			DateTime dateTime = new DateTime(int.Parse(strDateDay[2]), int.Parse(strDateDay[0]), int.Parse(strDateDay[1]), int.Parse(strTime[0]), int.Parse(strTime[1]), int.Parse(strTime[2]));
			return dateTime;
		}
	}
	public void SetExcavateTime(DateTime _time)
	{
		excavateTime = _time.ToString(CultureInfo.InvariantCulture);
	}
	/// <summary>
	/// 角色充值解锁收集解析
	/// </summary>
	/// <value>The p dic player exchange unlock.</value>
	public Dictionary<string, int> pDicPlayerUnLockCharge
	{
		get
		{
			// Same parse-into-shared-dictionary pattern as pShopGiftUnLock, but with string keys.
			string[] strCharge = pPlayerUnLockCharge.Split('|');

			for(int i = 0; i < strCharge.Length; i++)
			{
				string[] strCollection = strCharge[i].Split(':');
				if(!m_DicPlayerUnLockCharge.ContainsKey(strCollection[0]))
				{
					m_DicPlayerUnLockCharge.Add(strCollection[0], int.Parse(strCollection[1]));
				}
				else
				{
					m_DicPlayerUnLockCharge[strCollection[0]] = int.Parse(strCollection[1]);
				}
			}

			return m_DicPlayerUnLockCharge;
		}
	}

	/// <summary>
	/// 玩家充值解锁设置
	/// </summary>
	/// <param name="_name">_name.</param>
	/// <param name="_value">_value.</param>
	public void SetPlayerUnLockCharge(string _name, int _value)
	{
		if(m_DicPlayerUnLockCharge.ContainsKey(_name))
		{
			m_DicPlayerUnLockCharge[_name] = _value;
		}
		else
		{
			m_DicPlayerUnLockCharge.Add(_name, _value);
		}
		
		string str = string.Empty;
		int num = 0;
		foreach(string strName in m_DicPlayerUnLockCharge.Keys)
		{
			str = str + strName + ":" + m_DicPlayerUnLockCharge[strName].ToString();
			if(num < m_DicPlayerUnLockCharge.Count - 1)
			{
				str += "|";
			}
			
			++num;
		}

		pPlayerUnLockCharge = str;
	}

	public List<string> pLstPlayerUnLock
	{
		get
		{
			// Builds a new list on every access, so changing the list does not change
			// pPlayerUnLock; use SetPlayerUnlock instead.
			string[] strPlayerUnLock = pPlayerUnLock.Split('|');
			List<string> lstPlayer = new List<string>(strPlayerUnLock);

			return lstPlayer;
		}
	}

	public void SetPlayerUnlock(int _index, string _value)
	{
		string[] strPlayerUnLock = pPlayerUnLock.Split('|');
		// An index at or beyond the slot count changes nothing, but the string is still rejoined
		// unchanged.
		if(_index < strPlayerUnLock.Length)
		{
			strPlayerUnLock[_index] = _value;
		}

		string strData = string.Empty;
		for(int i = 0; i < strPlayerUnLock.Length; i++)
		{
			if(i < strPlayerUnLock.Length - 1)
			{
				strData = strData + strPlayerUnLock[i] + "|";
			}
			else
			{
				strData += strPlayerUnLock[i];
			}
		}

		pPlayerUnLock = strData;
	}

	private void InitRoleCapacityLevel()
	{
		// Reads config rows by position 0 to Count-1 and copies each role's initial gold, point,
		// magnet and shield values into the matching capacity fields.
		for(int i = 0; i < ConfigDataT<SEHRoleData>.dataMap.Count; i++)
		{
			RoleCapacityLevelData capacityData = new RoleCapacityLevelData();
			capacityData.pDoubleCoinLevel = ConfigDataT<SEHRoleData>.dataMap[i].initialGold;
			capacityData.pDoublePointLevel = ConfigDataT<SEHRoleData>.dataMap[i].initialPoint;
			capacityData.pMagnetLevel = ConfigDataT<SEHRoleData>.dataMap[i].initialMagnet;
			capacityData.pSuperLevel = ConfigDataT<SEHRoleData>.dataMap[i].initialShield;

			SetRoleCapacityLevel(ConfigDataT<SEHRoleData>.dataMap[i].roleName, capacityData);
		}
	}

	private void InitRoleMaxLevel()
	{
		for(int i = 0; i < ConfigDataT<SEHRoleData>.dataMap.Count; i++)
		{
			RoleMaxLevelData maxData = new RoleMaxLevelData();
			maxData.maxDoubleCoinLevel = ConfigDataT<SEHRoleData>.dataMap[i].maxGold;
			maxData.maxDoublePointLevel = ConfigDataT<SEHRoleData>.dataMap[i].maxPoint;
			maxData.maxMagnetLevel = ConfigDataT<SEHRoleData>.dataMap[i].maxMagnet;
			maxData.maxSuperLevel = ConfigDataT<SEHRoleData>.dataMap[i].maxShield;
			
			SetRoleMaxLevel(ConfigDataT<SEHRoleData>.dataMap[i].roleName, maxData);
		}
	}

	#region 角色基础容量
	/// <summary>
	/// 设置角色基础容量
	/// </summary>
	/// <param name="_roleName">_role name.</param>
	/// <param name="_data">_data.</param>
	public void SetRoleCapacityLevel(string _roleName, RoleCapacityLevelData _data)
	{
		if(m_dicRoleCapacityLevel.ContainsKey(_roleName))
		{
			m_dicRoleCapacityLevel[_roleName] = _data;
		}
		else
		{
			m_dicRoleCapacityLevel.Add(_roleName, _data);
		}
		
		string str = string.Empty;
		int num = 0;
		foreach(string name in m_dicRoleCapacityLevel.Keys)
		{
			// Field order here is super, double coin, magnet, double point; GetRoleCapacityLevel
			// parses in the same order.
			str = str + name + ":" + m_dicRoleCapacityLevel[name].pSuperLevel + ":" + 
				m_dicRoleCapacityLevel[name].pDoubleCoinLevel + ":" + m_dicRoleCapacityLevel[name].pMagnetLevel + ":" + 
					m_dicRoleCapacityLevel[name].pDoublePointLevel;
			if(num < m_dicRoleCapacityLevel.Count - 1)
			{
				str += "|";
			}
			
			++num;
		}
		pRoleCapacityLevel = str;
	}

	/// <summary>
	/// 获得角色基础容量
	/// </summary>
	/// <returns>The role capacity level.</returns>
	/// <param name="_roleName">_role name.</param>
	public RoleCapacityLevelData GetRoleCapacityLevel(string _roleName)
	{
		// Builds a fresh object from the string, so "1101:1:2:3:4" gives super 1, double coin 2,
		// magnet 3 and double point 4.
		string[] arr = pRoleCapacityLevel.Split('|');
		RoleCapacityLevelData capacityData = new RoleCapacityLevelData();
		for(int i = 0; i < arr.Length; i++)
		{
			string[] arrName = arr[i].Split(':');
			if(arrName[0] == _roleName)
			{
				capacityData.pSuperLevel = int.Parse(arrName[1]);
				capacityData.pDoubleCoinLevel = int.Parse(arrName[2]);
				capacityData.pMagnetLevel = int.Parse(arrName[3]);
				capacityData.pDoublePointLevel = int.Parse(arrName[4]);
				return capacityData;
			}
		}
        // When the name is not in the string, this logs and falls back to the dictionary entry; an
        // unknown name there raises KeyNotFoundException.
        Debug.LogError("GetRoleCapacityLevel is error");
        return m_dicRoleCapacityLevel[_roleName];
	}

	/// <summary>
	/// 设置角色最大容量
	/// </summary>
	/// <param name="_roleName">_role name.</param>
	/// <param name="_data">_data.</param>
	public void SetRoleMaxLevel(string _roleName, RoleMaxLevelData _data)
	{
		if(m_dicRoleMaxLevel.ContainsKey(_roleName))
		{
			m_dicRoleMaxLevel[_roleName] = _data;
		}
		else
		{
			m_dicRoleMaxLevel.Add(_roleName, _data);
		}
		
		string str = string.Empty;
		int num = 0;
		foreach(string name in m_dicRoleMaxLevel.Keys)
		{
			// Same order as the capacity string: super, double coin, magnet, double point.
			str = str + name + ":" + m_dicRoleMaxLevel[name].maxSuperLevel + ":" + 
				m_dicRoleMaxLevel[name].maxDoubleCoinLevel + ":" + m_dicRoleMaxLevel[name].maxMagnetLevel + ":" + 
					m_dicRoleMaxLevel[name].maxDoublePointLevel;
			if(num < m_dicRoleMaxLevel.Count - 1)
			{
				str += "|";
			}
			
			++num;
		}
		pRoleMaxLevel = str;
	}

	/// <summary>
	/// 获得角色最大容量
	/// </summary>
	/// <returns>The role max level.</returns>
	/// <param name="_roleName">_role name.</param>
	public RoleMaxLevelData GetRoleMaxLevel(string _roleName)
	{
		// Mirrors GetRoleCapacityLevel for the max-level string, with the same fallback to the
		// dictionary.
		string[] arr = pRoleMaxLevel.Split('|');
		RoleMaxLevelData maxData = new RoleMaxLevelData();
		for(int i = 0; i < arr.Length; i++)
		{
			string[] arrName = arr[i].Split(':');
			if(arrName[0] == _roleName)
			{
				maxData.maxSuperLevel = int.Parse(arrName[1]);
				maxData.maxDoubleCoinLevel = int.Parse(arrName[2]);
				maxData.maxMagnetLevel = int.Parse(arrName[3]);
				maxData.maxDoublePointLevel = int.Parse(arrName[4]);
				return maxData;
			}
		}
		Debug.LogError("GetRoleMaxLevel is error");
        return m_dicRoleMaxLevel[_roleName];
	}
	#endregion
	
	public void RegisterInterface(IRefreshPlayerData _interface)
	{
		// Ignores duplicates, so each listener is refreshed at most once per Save.
		if(m_lstInterface.Contains(_interface))
		{
			return;
		}
		
		m_lstInterface.Add(_interface);
	}
	
	public void UnregisterInterface(IRefreshPlayerData _interface)
	{
		int index = -1;
		for(int i = 0; i < m_lstInterface.Count; i++)
		{
			// Removes only the first match by reference; an unregistered listener is ignored.
			if(m_lstInterface[i] == _interface)
			{
				index = i;
				break;
			}
		}
		if(index != -1)
		{
			m_lstInterface[index] = null;
			m_lstInterface.RemoveAt(index);
		}
	}
	
	public override void Save()
	{
		base.Save();
		
		// Runs after base.Save, so listeners see the stored state.
		for(int i = 0; i < m_lstInterface.Count; i++)
		{
			m_lstInterface[i].Refresh();
		}
	}
	
	public override void Load()
	{
		base.Load();
		// Iterates over a copy of the keys because writing to the dictionary while enumerating its
		// Keys would throw; it only refreshes roles already known from config.
		foreach(string name in new List<string>(m_dicRoleCapacityLevel.Keys))//存档中的各角色容量
		{
			m_dicRoleCapacityLevel[name] = GetRoleCapacityLevel(name);
		}
		// On first run this stores today's date, so the daily reset below is skipped that day.
		if(string.IsNullOrEmpty(pDateDay))//第一次游戏保存当下时间
		{
			pDateDay = System.DateTime.Now.ToString("yyyy-MM-dd");
		}
		//每天刷新任务
		if(pDateDay != System.DateTime.Now.ToString("yyyy-MM-dd"))
		{
			pMission1 = MissionType.NoFinsh;
			pMission2 = MissionType.NoFinsh;
			pMission3 = MissionType.NoFinsh;
			pMission4 = MissionType.NoFinsh;
			pDateDay = System.DateTime.Now.ToString("yyyy-MM-dd");

			pMissionScore = 30000;
			pScoreReward = 1000;
			pMissionCoin = 9999;
			pCoinReward = 1000;
			pMissionNPCCount = 1;
			pNPCCountReward = 1000;
			
			pIsSignIn = false;
			pIsFirstExcavate = true;

			Save();
		}
	}

	public void AllAdd(int id,int num=0)
	{
		var data1 = DataCenter.Instance.PlayerData;

		// Accepts ids 1 through 10, cast directly to GoodType; anything else only shows a confirm
		// tip.
		if(id>0&&id<11)
		{
			getGood((GoodType)id,num);
			// Writes back the PlayerData value that was read before the grant.
			DataCenter.Instance.PlayerData=data1;
		}
		else{
			UIManager.Instance.ShowTip(null,null,NoticeType.Confirm,"新据异常:No Such Data!!");
		}
	}

	public void getGood(GoodType _goodType, int _number)
	{
		SEHMainPanel page = null;
		SEHUpgradePanel uppanel = null;
		switch(_goodType)
		{
		case GoodType.Coin:
			pCoin += _number;
			break;
		case GoodType.Diamond:
			pDiamond += _number;
			break;
		case GoodType.Magnet:
			// The four power-up cases save, then refresh the upgrade panel only if it exists and
			// is active; the Save after the switch runs as well, so listeners are refreshed twice.
			pMagnet += _number;
			Save();
			uppanel = UIManager.Instance.GetUIPage<SEHUpgradePanel>();
			if(null != uppanel && uppanel.gameObject.activeSelf)
			{
				uppanel.UpdateData();
			}
			break;
		case GoodType.DoublePoint:
			pDoublePoint += _number;
			Save();
			uppanel = UIManager.Instance.GetUIPage<SEHUpgradePanel>();
			if(null != uppanel && uppanel.gameObject.activeSelf)
			{
				uppanel.UpdateData();
			}
			break;
		case GoodType.Super:
			pSuper += _number;
			Save();
			uppanel = UIManager.Instance.GetUIPage<SEHUpgradePanel>();
			if(null != uppanel && uppanel.gameObject.activeSelf)
			{
				uppanel.UpdateData();
			}
			break;
		case GoodType.DoubleCoin:
			pDoubleCoin += _number;
			Save();
			uppanel = UIManager.Instance.GetUIPage<SEHUpgradePanel>();
			if(null != uppanel && uppanel.gameObject.activeSelf)
			{
				uppanel.UpdateData();
			}
			break;
		case GoodType.re:
			pRevivePillCount += _number;
			break;
		case GoodType.Hoe:
			pHoeCount += _number;
			break;
		case GoodType.Role1:
			// Granting a role writes "0" into unlock slot 3, adds 25 to the score multiplier and
			// asks the main panel to update its score.
			SetPlayerUnlock(3, "0");
			pMultiplyScore += 25;
			Save();
			page = UIManager.Instance.GetUIPage<SEHMainPanel>();
			page.updateScore();
			break;
		case GoodType.Role2:
			SetPlayerUnlock(4, "0");
			pMultiplyScore += 25;
			Save();
			page = UIManager.Instance.GetUIPage<SEHMainPanel>();
			page.updateScore();
			break;
		}
		// Runs for every case, including GoodType values the switch does not match.
		Save();
	}
}

/// <summary>
/// Per-role starting levels, stored in pRoleCapacityLevel in the order super, double coin, magnet,
/// double point.
/// </summary>
public class RoleCapacityLevelData
{
	public int pSuperLevel;
	public int pDoubleCoinLevel;
	public int pMagnetLevel;
	public int pDoublePointLevel;
}

/// <summary>
/// Per-role level caps, stored in pRoleMaxLevel in the same field order as RoleCapacityLevelData.
/// </summary>
public class RoleMaxLevelData
{
	public int maxSuperLevel;
	public int maxDoubleCoinLevel;
	public int maxMagnetLevel;
	public int maxDoublePointLevel;
}

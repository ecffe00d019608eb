/*
 * Builds an endless track as a chain of pooled road pieces spaced 40 units apart in z, grouped
 * into sections whose piece lists come from per-style config dictionaries. Each frame Update
 * extends the track ahead of the player, recycles pieces behind, and runs a timer that queues a
 * cave section; after the cave the scene style changes. A style change becomes visible only when
 * the player reaches the new section's head piece, which then swaps lightmap, fog, skybox and
 * shader offsets over several frames. Tunnels on certain pieces call back through CreateTunnelExit
 * to clear the track and restart it in a new style.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SEHSceneManager : MonoBehaviour {

	// 场景风格
	private int mSceneStyle;

	/// <summary>
	/// Set in Awake; other scripts reach the scene through Instance, so it is null until this
	/// component has awoken.
	/// </summary>
	private static SEHSceneManager mInstance = null;

	// 道具管理器
	private SEHItemManage m_itemManage;

	// 隧道管理器
	private SEHTunnelManage m_tunnelManage;

	// AI控制器
	private SEHAiManage m_aiManage;

	// 当前转换点的物体
	private GameObject m_gCurChangeRoadObj;

	// 当前场景的shader偏移
	private Vector3 m_vec3CurShaderOffset;

	// 场景风格
	public int pSceneStyle
	{
		get { return mSceneStyle; }
	}

	// 道具管理器
	public SEHItemManage pItemManage
	{
		get { return m_itemManage; }
	}

	// 隧道管理
	public SEHTunnelManage pTunnelManage
	{
		get { return m_tunnelManage; }
	}

	// Ai角色控制器
	public SEHAiManage pAIManage
	{
		get { return m_aiManage; }
	}

	// 当前进入转折点的地形
	public GameObject pCurChangeRoadObj
	{
		get { return m_gCurChangeRoadObj; }
	}

	// 获取当前场景的偏移
	public Vector3 pVec3CurShaderOffset
	{
		get { return m_vec3CurShaderOffset; }
	}

	// 天空盒控制
	private SkyBoxLogic m_skyBoxLogic = null;
	/// <summary>
	/// Assigned from outside this class; Start and DelayedSureChangeRoadStyle call SetSkyMaterial
	/// on it, so it must be set before Start runs.
	/// </summary>
	public SkyBoxLogic pSkyBoxLogic
	{
		get { return m_skyBoxLogic; }
		set { m_skyBoxLogic = value; }
	}

	

	public static SEHSceneManager Instance
	{
		get { return mInstance; }
	}

	// 当前头地块
	public GameObject pHeadRoadObj {
		get { return m_gHeadRoadObj; }
	}

	/// <summary>
	/// Road prefabs load from this Resources folder by piece name. The prefab cache below is
	/// created only in AddRoadResObj, so that method must run before CreateRoad(string, Vector3) is
	/// called. m_lstCertainlyStyle fixes the first three styles in the order 1, 2, 0;
	/// m_iCertainlyStyleID walks it, and once it is used up each change picks randomly between the
	/// two other styles.
	/// </summary>
	private string m_strRoadPath = "Prefabs/GameScene/Road/";

	// 地图集合
	private Dictionary<string,Object> m_dicRoadResObj;

	// 地图集合
	private List<GameObject> m_lstRoadObj = null;

	// 当前进行的地图
	private GameObject m_gCurRoadObj = null;

	// 头地图
	private GameObject m_gHeadRoadObj = null;

	// 头地图的坐标
	private Vector3 m_vecHeadRoadPos = Vector3.zero;

	// 转换风格出来的特效
	private GameObject m_gChangeStyleEff = null;
	// 切换地块间的距离
	private float m_fDis = 40.0f;

	// 创建的数量
	private int m_iCreateCount = 0;

	// 转地图的ID
	private int m_iChangeRoadID = 0;

	// 当前场景的随机到的Key
	private string m_strRandKey = string.Empty;

	// 切换的区段计数
	private int m_iSectionRoadCount = 0;

	// 确定切换地图风格啦
	private bool m_bIsSureChangeStyle = false;

	// 是否创建了切换时候的特效了
	private bool m_bIsChangeStyleCreateEff = false;

	// 当前是否在创建宝箱
	private bool m_bIsCreateAward = false;

	// 当前是否在创建洞穴哪
	private bool m_bIsCreateCave = false;

	// 切换本地图的累计时间
	private float m_fChangeRoadTime = 0.0f;

	// 第几个指定时候
	private int m_iChangeRoadTimeID = 0;

	// 是否进行回调的地图逻辑
	private bool m_bIsReturnRoadLogic = false;

	// 上一次随机到的
	private string m_strLastRandKey = string.Empty;

	// 强制的场景风格
	private List<int> m_lstCertainlyStyle = new List<int> { 1, 2, 0 };

	// 随机的场景风格
	private List<int> m_lstRandStyle = new List<int>();

	// 当前强制的场景风格ID
	private int m_iCertainlyStyleID = 0;

	/// <summary>
	/// The item and tunnel managers and a new GameObject carrying the AI manager are built here, so
	/// they exist before any Start or Update touches them.
	/// </summary>
	void Awake()
	{
		mInstance = this;
		m_itemManage = new SEHItemManage();
		m_tunnelManage = new SEHTunnelManage();
		GameObject obj = new GameObject("SEHAiManage");
		m_aiManage = obj.AddComponent<SEHAiManage>();
	}

	void Start()
	{
		// The first style is 1 in the tutorial, the configured type in config mode, and otherwise
		// the first fixed style; taking a fixed style advances m_iCertainlyStyleID, so the first
		// later change uses the second entry.
		m_lstRoadObj = new List<GameObject>();

		// 如果是新手引导，进入都是草原类型
		if (SEHGuideManage.Instance.IsGuideGaming())
		{
			mSceneStyle = 1;
		}
		else
		{
			// 如果是特殊地图数据，走特殊规则，否则就走随机规则
			if (ConfigDataT<SEHCreateRoadData>.dataMap[0].isConfig != 0)
			{
				mSceneStyle = ConfigDataT<SEHCreateRoadData>.dataMap[0].type;
			}
			else
			{
				mSceneStyle = m_lstCertainlyStyle[m_iCertainlyStyleID];
				m_iCertainlyStyleID++;
			}
		}
		

		// The opening piece sits one spacing behind the origin at z -40 and belongs to no section,
		// so m_iCreateCount stays 0 and the first CreateRoad() call places the first section's
		// head at z 0.
		switch (mSceneStyle)
		{
			case 0:
				m_gCurRoadObj = CreateRoad("Road1_0", new Vector3(0, 0, -m_fDis));
				break;
			case 1:
				m_gCurRoadObj = CreateRoad("Road2_0", new Vector3(0, 0, -m_fDis));
				break;
			case 2:
				m_gCurRoadObj = CreateRoad("Road3_0", new Vector3(0, 0, -m_fDis));
				break;
		}

		// 设置光照贴图
		ChangeLightMap();
		m_skyBoxLogic.SetSkyMaterial();
		m_bIsReturnRoadLogic = false;
	}

	
	/// <summary>
	/// The order matters: the track is extended and trimmed first, then items update, then the
	/// timer may queue a cave, and the style check runs against the head piece just built.
	/// </summary>
	void Update()
	{
		if (SEHCharacterManager.Instance.pPlayer == null)
			return;

		RoadLogic();

		m_itemManage.Update();

		// 检测是否可以转地图
		CheckChangeRoad();

		// 换地图设置数据的逻辑
		ChangeRoadSetDataLogic();

		// AI的测试逻辑
		m_aiManage.TestAI();
	}


	void RoadLogic()
	{
		// 当前玩家皮面
		GameObject playerObj = SEHCharacterManager.Instance.pPlayer.gameObject;

		// 当前地图动态构造
		if (m_gCurRoadObj != null)
		{
			// A piece is added whenever the last one is within 120 units ahead of the player. For
			// example, with the player at z 100 and the last piece at 200, a piece is added at
			// 240. Only one piece is added per frame.
			float tempZ = m_gCurRoadObj.transform.position.z;
			float playerZ = playerObj.transform.position.z;
			if (tempZ <= (playerZ + 120.0f))
			{
				CreateRoad();
			}
		}

		// 需要销毁的道具
		foreach (GameObject iter in m_lstRoadObj)
		{
			// Pieces more than 60 units (1.5 spacings) behind the player go to DestoryLogic; with
			// the player at 100, pieces below z 40 qualify. A foreach throws if m_lstRoadObj
			// changes during it, so the loop ends when DestoryLogic returns true.
			if ((playerObj.transform.position.z - (m_fDis * 1.5f)) > iter.transform.position.z)
			{
				bool isBreak = iter.GetComponent<SEHRoadBase>().DestoryLogic();
				if (isBreak)
					break;
			}
		}

		if (m_gCurChangeRoadObj != null)
		{
			// The change-point piece is forgotten once the player is 40 units past it.
			if (playerObj.transform.position.z - m_fDis > m_gCurChangeRoadObj.transform.position.z)
			{
				m_gCurChangeRoadObj = null;
			}
		}
	}

	// 创建地图
	void CreateRoad()
	{
		// 如果此时的随机Key（当前场景）为空
		if (string.IsNullOrEmpty(m_strRandKey))
		{
			// 是否是新手，如果是新手，则随机一个固定的场景
			if (SEHGuideManage.Instance.IsGuideGaming() && mSceneStyle == 1)
			{
				// In the tutorial, style 1 always starts with section 20000; any other start draws
				// a random section of the current style.
				m_strRandKey = "20000";
			}
			else
			{
				m_strRandKey = GetRandKey();
			}
			// Item data of the previous section is cleared whenever a new section key is chosen;
			// the key changes below do the same.
			m_itemManage.ClearItemData();
		}

		// 获取当前地图的世界类型
		SEHPrefabsItemData tempData = null;

		// 如果是特殊道具数据
		if (ConfigDataT<SEHCreateRoadData>.dataMap[0].isConfig != 0)
		{
			// Config mode ignores both the random key and the current style. The section always
			// comes from the first configured road id, in the dictionary for the configured type.
			switch (ConfigDataT<SEHCreateRoadData>.dataMap[0].type)
			{
				case 0: tempData = CfgCollectorManager.Instance.pDicItemData1[ConfigDataT<SEHCreateRoadData>.dataMap[0].pLstRoadId[0]]; break;
				case 1: tempData = CfgCollectorManager.Instance.pDicItemData2[ConfigDataT<SEHCreateRoadData>.dataMap[0].pLstRoadId[0]]; break;
				case 2: tempData = CfgCollectorManager.Instance.pDicItemData3[ConfigDataT<SEHCreateRoadData>.dataMap[0].pLstRoadId[0]]; break;
			}
		}
		else
		{
			// The current key is looked up in the current style's dictionary, so m_strRandKey must
			// belong to that style; for that reason every style change picks a new key right away.
			switch (mSceneStyle)
			{
				case 0: tempData = CfgCollectorManager.Instance.pDicItemData1[m_strRandKey]; break;
				case 1: tempData = CfgCollectorManager.Instance.pDicItemData2[m_strRandKey]; break;
				case 2: tempData = CfgCollectorManager.Instance.pDicItemData3[m_strRandKey]; break;
			}
		}

		// 如果是特殊道具数据
		if (ConfigDataT<SEHCreateRoadData>.dataMap[0].isConfig != 0)
		{
			// A section is used up when m_iCreateCount reaches its piece count. Each branch then
			// resets the count, picks the next key and calls CreateRoad again to place the new
			// section's head, so each call places one piece as long as the new section has pieces.
			// Config mode repeats its section forever.
			if (m_iCreateCount >= tempData.lstRoadData.Count)
			{
				// 在次循环
				m_iCreateCount = 0;
				// 地图道具表就初始化下了，，读个N久备用吧
				m_strRandKey = ConfigDataT<SEHCreateRoadData>.dataMap[0].pLstRoadId[0];
				m_itemManage.ClearItemData();
				// 切换块的时候，设置新的数据 
				CreateRoad();
				return;
			}
		}
		else if (m_bIsCreateCave)
		{
			// A cave queued by CheckChangeRoad starts only after the current section ends. The
			// section counter then becomes 1 and the style's cave section is built next.
			if (m_iCreateCount >= tempData.lstRoadData.Count)
			{
				m_iSectionRoadCount++;
				m_bIsCreateCave = false;
				m_iCreateCount = 0;
				m_strRandKey = GetRandCave();
				m_itemManage.ClearItemData();
				CreateRoad();
				return;
			}
		}
		else
		{
			if (m_iCreateCount >= tempData.lstRoadData.Count)
			{
				// 转地图部分逻辑
				if (m_iSectionRoadCount == 1)
				{
					int iRand = 0;

					// 优先取表中值，现在强制取值有三个符合要求，如果不是三个，则取随机值
					if (m_iCertainlyStyleID < m_lstCertainlyStyle.Count)
					{
						iRand = m_lstCertainlyStyle[m_iCertainlyStyleID];
						m_iCertainlyStyleID++;
					}
					else
					{
						// 防止随到一样的了，特意删掉
						m_lstRandStyle = new List<int> { 1, 2, 0 };
						m_lstRandStyle.Remove(mSceneStyle);
						iRand = m_lstRandStyle[Random.Range(0, m_lstRandStyle.Count)];
					}

					// The new style is only recorded here. The visible switch waits until the
					// player reaches this section's head, the next piece gets the transition
					// effect, and the timer restarts with the next interval from the config list.
					m_iSectionRoadCount = 0;
					mSceneStyle = iRand;
					m_bIsSureChangeStyle = true;
					m_bIsChangeStyleCreateEff = true;
					m_fChangeRoadTime = 0.0f;
					m_iChangeRoadTimeID ++;
				}

				m_iCreateCount = 0;
				m_strRandKey = GetRandKey();
				m_itemManage.ClearItemData();
				// 切换块的时候，设置新的数据 
				CreateRoad();
				return;
			}
		}

		Vector3 createPos = Vector3.zero;
		if (m_gCurRoadObj != null)
		{
			// Each piece sits 40 units beyond the previous one. With no previous piece, as after
			// CreateTunnelExit clears it, the piece goes to the origin.
			createPos = m_gCurRoadObj.transform.position + new Vector3(0,0,m_fDis);
		}

		// 获取具体地图数据
		string roadName = tempData.lstRoadData[m_iCreateCount].name;
		// 创建 
		GameObject tempObj = CreateRoad(roadName, createPos); 
		// 设置当前地图为当前创建的地图
		m_gCurRoadObj = tempObj;
		if (m_bIsChangeStyleCreateEff)
		{
			// The transition effect is placed 2 units below the first piece of the new style. It
			// is kept in m_gChangeStyleEff so DelayedSureChangeRoadStyle can animate it and later
			// clear it.
			m_gChangeStyleEff = SEHEffectManage.Instance.CreateEffect("10012", SEHEffectType.Game);
			m_gChangeStyleEff.transform.position = tempObj.transform.position + new Vector3(0, -2, 0);
			m_bIsChangeStyleCreateEff = false;
		}
		// 设置创建物体的头地块
		if (m_iCreateCount == 0)
		{
			// The first piece of a section is its head. AI points, random props and AI players are
			// placed relative to its position, and m_vecHeadRoadPos keeps that position as the
			// item origin for every later piece in the section.
			m_gHeadRoadObj = tempObj;
			// 场景风格的shader偏移
			m_vec3CurShaderOffset = m_gHeadRoadObj.GetComponent<SEHRoadBase>().roadShaderOffset;

			// 创建AI的逻辑点
			m_itemManage.CreateAIPoint(tempData.lstPointData, m_gHeadRoadObj.transform.position); 
			 // 创建随机道具
			m_itemManage.CreateRandProp(tempData.lstRandPropData, m_gHeadRoadObj.transform.position);

			// Ai玩家
			m_aiManage.CheckCreateAiPlayer(m_gHeadRoadObj.transform.position);

			m_vecHeadRoadPos = tempObj.transform.position;
		}
		// 创建计数
		m_iCreateCount++;
		// 开启协程 ，延迟创建
		StartCoroutine(m_itemManage.DelayedCreateItem(tempData.lstItemData, m_vecHeadRoadPos));

		// Only these two pieces carry a tunnel; CreateTunnel places it at the piece's TunnelPoint
		// child.
		if (roadName == "Road2_100" || roadName == "Road2_200")
		{
			m_tunnelManage.CreateTunnel(tempObj);
		}
	}

	// 获取随机出的key
	string GetRandKey()
	{
		List<string> keyList = null;
		// Works on a copy of the current style's keys; mSceneStyle must be 0, 1 or 2 for keyList
		// to be set.
		switch (mSceneStyle)
		{
			case 0: keyList = new List<string>(CfgCollectorManager.Instance.pDicItemData1.Keys); break;
			case 1: keyList = new List<string>(CfgCollectorManager.Instance.pDicItemData2.Keys); break;
			case 2: keyList = new List<string>(CfgCollectorManager.Instance.pDicItemData3.Keys); break;
		}
			
		int rand = Random.Range(0, keyList.Count);
		string key = keyList[rand];
		// A plain pick of a cave key is mapped away (1010, 2010 and 3010 become 100, 200 and 300),
		// and in the tutorial 20000 becomes 201.
		if (key == "1010")
			key = "100";

		if (key == "2010")
			key = "200";

		if (key == "3010")
			key = "300";

		if (SEHGuideManage.Instance.IsGuideGaming() && key == "20000")
			key = "201";

		// 随机的时候不能出现相同的地图
		if (string.IsNullOrEmpty(m_strLastRandKey))
		{
			// The very first pick only records the key.
			m_strLastRandKey = key;
		}
		else
		{
			// With three or more keys, the first pick is discarded and redrawn from a list that
			// leaves out the cave keys, 20000 in the tutorial, and the last key, so two sections
			// in a row differ. For example, keys {100, 101, 1010} with last key 100 leave only
			// 101.
			if (keyList.Count >= 3)
			{
				List<string> tempList = new List<string>();

				foreach (string iter in keyList)
				{
					tempList.Add(iter);
				}

				if (tempList.Contains("1010"))
				{
					tempList.Remove("1010");
				}

				if (tempList.Contains("2010"))
				{
					tempList.Remove("2010");
				}

				if (tempList.Contains("3010"))
				{
					tempList.Remove("3010");
				}

				if (SEHGuideManage.Instance.IsGuideGaming() && tempList.Contains("20000"))
				{
					tempList.Remove("20000");
				}

				if (tempList.Contains(m_strLastRandKey))
				{
					tempList.Remove(m_strLastRandKey);
				}

				rand = Random.Range(0, tempList.Count);
				key = tempList[rand];
				m_strLastRandKey = key;
			}
		}

		return key;
	}

	// 在地图洞穴产生的地图
	string GetRandCave()
	{
		string strKey = string.Empty;

		// Each style has a single cave section key; any other style value returns an empty string.
		switch (mSceneStyle)
		{
		case 0:
			strKey = "1010";
			break;
		case 1:
			strKey = "2010";
			break;
		case 2:
			strKey = "3010";
			break;
		}

		return strKey;
	}


	// 清楚所有Road
	public void ClearAllRoad()
	{
		// Every pooled piece, active or not, is destroyed and the pool emptied, so later pieces
		// are instantiated again from cached prefabs; all items are removed too.
		for (int i = 0; i < m_lstRoadObj.Count; i++)
		{
			Destroy(m_lstRoadObj[i]);
		}

		m_lstRoadObj.Clear();

		// 道具也全部销毁啦
		m_itemManage.RemoveItem();
    }

	// 移除地图保存的地图对象
	public void DestoryListRoadObj(GameObject _obj)
	{ 
		// Removes the piece from the pool without destroying it.
		m_lstRoadObj.Remove(_obj);
	}

	// 换地图设置数据的逻辑，切换时候在起头地块的上面一段距离创建（因为玩家可能会往后退，或往前进）
	private void ChangeRoadSetDataLogic()
	{
		if (m_bIsSureChangeStyle)
		{
			// Only z distance counts, because x and y are zeroed. The switch applies once the
			// player is within 4 units of the new head; for example, a head at z 400 triggers
			// between 396 and 404. The flag is cleared first so the switch runs once.
			Vector3 headPos = m_gHeadRoadObj.transform.position;
			headPos.y = headPos.x = 0;

			Vector3 playerPos = SEHCharacterManager.Instance.pPlayer.transform.position;
			playerPos.y = playerPos.x = 0;

			// 如果离头地块的相对位置超过了Z长度
			if (Vector3.Distance(headPos, playerPos) < 4.0f)
			{
				m_bIsSureChangeStyle = false;
				SureChangeRoadStyle();

				// 设置光照贴图
				ChangeLightMap();
			}
		}
	}

	// 切换地图风格
	void SureChangeRoadStyle()
	{
		// Runs as a coroutine on this component so the changes are spread over frames.
		StartCoroutine(DelayedSureChangeRoadStyle());
	}

	// 延迟切换内容，等到生成道具，生成地图以后，换天空盒图
	IEnumerator DelayedSureChangeRoadStyle()
	{
		if (m_gChangeStyleEff != null)
		{
			m_gChangeStyleEff.GetComponent<Animator>().enabled = true;
			StartCoroutine(DelayedClearChangeStyleEffect());
		}

		// Each yield return 0 waits one frame. The effect starts on the first frame, then skybox
		// and offset change, then AI characters and items, and last the effect warps.
		yield return 0;
		
		// 换天空盒图的材质
		m_skyBoxLogic.SetSkyMaterial();

		// 场景风格的shader偏移
		m_vec3CurShaderOffset = m_gHeadRoadObj.GetComponent<SEHRoadBase>().roadShaderOffset;

		yield return 0;
		// 需要实时更改shader的材质
		foreach (SEHCharacter iter in SEHCharacterManager.Instance.pLstAIPlayer)
		{
			iter.ChangeShaderOffset(m_vec3CurShaderOffset);
		}

		m_itemManage.ChangeShaderOffset(m_vec3CurShaderOffset);

		yield return 0;
		SEHEffectWarpSetManage.Instance.ChangeShaderOffset(m_vec3CurShaderOffset);
	}

	// 延迟清楚地图切换时候的特效
	IEnumerator DelayedClearChangeStyleEffect()
	{
		yield return new WaitForSeconds(3.0f);
		SEHEffectManage.Instance.ClearAssignEffect(m_gChangeStyleEff, SEHEffectType.Game);
	}

	// 设置当前ShareMap
	void ChangeLightMap()
	{
		Texture2D tempMap = null;
		Color tempColor = Color.red;
		float fogStart = 0.0f;
		float fogEnd = 0.0f;

		// Each style selects one lightmap and one fog colour; colours are bytes divided by 255, so
		// 143 / 255 is about 0.56.
		switch (mSceneStyle)
		{
		case 0:
			tempMap = Resources.Load("LightMap/Lightmap-0_comp_light1") as Texture2D;
			tempColor = new Color(143 / 255.0f, 255 / 255.0f, 253 / 255.0f, 1);
			fogStart = 50;
			fogEnd = 200;
			break;
		case 1:
			tempMap = Resources.Load("LightMap/Lightmap-0_comp_light2") as Texture2D;
			tempColor = new Color(56 / 255.0f, 85 / 255.0f, 191 / 255.0f, 1);
			fogStart = 50;
			fogEnd = 120;
			break;
		case 2:
			tempMap = Resources.Load("LightMap/Lightmap-0_comp_light3") as Texture2D;
			tempColor = new Color(233 / 255.0f, 147 / 255.0f, 202 / 255.0f, 1);
			fogStart = 30;
			fogEnd = 200;
			break;
		}

		LightmapData tempData = new LightmapData();
		tempData.lightmapFar = tempMap;
		LightmapData[] tempLightMapData = new LightmapData[1];
		tempLightMapData[0] = tempData;
		// The whole lightmap array is replaced by this single entry, used as the far map at index
		// 0.
		LightmapSettings.lightmaps = tempLightMapData;

		RenderSettings.fogColor = tempColor;
		// Exponential squared fog uses only the density, fixed at 0.006 for every style, together
		// with the per-style colour.
		RenderSettings.fogMode = FogMode.ExponentialSquared;
		RenderSettings.fogDensity = 0.006f;
	}

	// 检测是否切换地图
	public void CheckChangeRoad()
	{
		// 如果玩家死了，则不创建
		SEHCharacter tempplayer = SEHCharacterManager.Instance.pPlayer;
		// The timer pauses while the player is dead or while a cave or chest is already being
		// built.
		if (tempplayer.pCharacterLogic.IsPlayerDie())
			return;

		// 如果正在创建洞穴，则不创建
		if (m_bIsCreateCave)
			return;

		// 如果正在创建宝箱，则不创建
		if (m_bIsCreateAward)
			return;

		// m_fChangeRoadTime counts seconds since the last style change, which resets it to zero.
		m_fChangeRoadTime += Time.deltaTime;

		// 本地图生存时间超过指定时间，，就从此跳出当前场景
		List<float> timeList = ConfigDataT<SEHSceneData>.dataMap[0].pLstChangeRoadTime;
		// The index is clamped to the last interval, so once the list runs out every later change
		// uses that interval. For example, intervals [60, 90] with index 3 use 90.
		if (m_iChangeRoadTimeID >= timeList.Count)
			m_iChangeRoadTimeID = timeList.Count - 1;

		// 如果时间到，并且，是第一块
		if (m_fChangeRoadTime >= timeList[m_iChangeRoadTimeID] && m_iSectionRoadCount == 0)
		{
			// This only sets the flag; CreateRoad() starts the cave after the current section's
			// pieces run out. The section counter check stops a new cave from being queued while
			// one is under way.
			m_bIsCreateCave = true;
		}
	}

	// 创建地图
	public GameObject CreateRoad(string _name, Vector3 _pos)
	{
		GameObject resObj = null;

		// 如果有当前需要创建的道具
		foreach (GameObject iter in m_lstRoadObj)
		{
			// An inactive pooled piece with the same name is reused first.
			if (iter.activeSelf == false)
			{
				if (iter.name == _name)
				{
					resObj = iter;
					break;
				}
			}
		}

		if (resObj == null)
		{
			Object obj = null;
			// Prefabs are cached by name after the first Resources.Load, so each one is loaded at
			// most once.
			if (m_dicRoadResObj.ContainsKey(_name))
			{
				obj = m_dicRoadResObj[_name];
			}
			else
			{
				obj = Resources.Load(m_strRoadPath + _name);
				m_dicRoadResObj.Add(_name, obj);
			}
			// 没有创建一个此类型的
			resObj = Instantiate(obj) as GameObject;
			// Instantiate gives copies a (Clone) suffix, so the name is reset to _name to let the
			// pool lookup match later.
			resObj.name = _name;
			m_lstRoadObj.Add(resObj);
		}

		// 地图
		SEHRoadBase tempscript = resObj.GetComponent<SEHRoadBase>();
		// ResetTime runs before activation and positioning, for reused and new pieces alike.
		tempscript.ResetTime();

		resObj.SetActive(true);
		resObj.transform.position = _pos;

		return resObj;
	}


	// 移动至指定点的地图
	public void ChangeAssignRoad(Vector3 _pos)
	{
		// Places the style's opening piece at _pos without touching m_gCurRoadObj or the section
		// state.
		switch (mSceneStyle)
		{
			case 0:
				CreateRoad("Road1_0", _pos);
				break;
			case 1:
				CreateRoad("Road2_0", _pos);
				break;
			case 2:
				CreateRoad("Road3_0", _pos);
				break;
		}
	}
	

	// 强制切换地图风格
	private void DirectChangeStyle()
	{
		// Redraws a value from 0 to 2 until it differs from the current style. Two of the three
		// values qualify, so each try ends the loop with chance 2/3. The fixed style list is not
		// used on this path.
		while (true)
		{
			// 获取固定场景风格
			int rand = Random.Range(0, 3);

			if (rand != mSceneStyle)
			{
				m_iSectionRoadCount = 0;
				mSceneStyle = rand;
				break;
			}
		}

		// Starts a fresh section of the new style and applies the style at once, without waiting
		// for the head piece.
		m_iCreateCount = 0;
		m_strRandKey = GetRandKey();
		m_itemManage.ClearItemData();
		// 切换块的时候，设置新的数据 
		CreateRoad();
		SureChangeRoadStyle();

		// 设置光照贴图
		ChangeLightMap();
	}

	// 设置是否进行回调的地图逻辑
	public void SetReturnRoadLogic(bool _b)
	{
		m_bIsReturnRoadLogic = _b;
	}

	// 玩家加载的东西，直接加到这，省的每次都Load，性能啊
	// 设置载入的道具Res
	public void AddRoadResObj(string _name, Object _obj)
	{
		// The cache is created on first use; Dictionary.Add throws if the same name is added
		// twice.
		if (m_dicRoadResObj == null)
			m_dicRoadResObj = new Dictionary<string, Object>();

		m_dicRoadResObj.Add(_name, _obj);
	}

	// 创建隧道出口
	public GameObject CreateTunnelExit()
	{
		// Clearing the last piece makes the new section start at the origin; the style's exit
		// piece is also placed at the origin and returned.
		m_gCurRoadObj = null;
		// 强制切换地图风格
		DirectChangeStyle();

		GameObject tempObj = null;

		Vector3 pos = Vector3.zero;

		switch (mSceneStyle)
		{
		case 0:
			tempObj = CreateRoad("Road1_10", pos);
			break;
		case 1:
			tempObj = CreateRoad("Road2_10", pos);
			break;
		case 2:
			tempObj = CreateRoad("Road3_10", pos);
			break;
		}

		return tempObj;
	}
}

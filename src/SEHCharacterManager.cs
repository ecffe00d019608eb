/*
 * Builds characters from prefabs registered by name through AddPlayerResObj, behind a lazily
 * created singleton. It makes one player, created once until Release, and any number of AI runners
 * tracked in a list. Each character gets a SEHCharacter component and its logic object before
 * Init. Prefabs must be registered before creation.
 */
using UnityEngine;
using System.Collections.Generic;

public class SEHCharacterManager 
{
	/// <summary>
	/// 角色预设路径
	/// </summary>
	public const string CHARACTER_PREFAB_PATH = "Prefabs/MSHero/";

	private SEHCharacter mPlayer;
	private Dictionary<string, Object> m_DicPlayerObj = new Dictionary<string, Object>();

	private List<SEHCharacter> m_lstAIPlayer = new List<SEHCharacter>();

	private static object mLock = new object();
	private static SEHCharacterManager mInstance = null;

	public static SEHCharacterManager Instance
	{
		get
		{
			// The lock makes concurrent first accesses share one instance.
			lock(mLock)
			{
				if (mInstance == null)
				{
					mInstance = new SEHCharacterManager ();
				}
			}
			return mInstance;
		}
	}

	/// <summary>
	/// 有效设置玩家和AI人物
	/// </summary>
	public SEHCharacter pPlayer { get { return mPlayer; } }
	public List<SEHCharacter> pLstAIPlayer { get { return m_lstAIPlayer; } }
	
	/// <summary>
	/// 创建角色
	/// </summary>
	public void CreatePlayer()
	{
		if(mPlayer == null)
		{
			string playerStr = SEHPlayerData.Instance.pPlayerModelName;
			// The dictionary indexer throws KeyNotFoundException if this model name was never
			// registered.
			Object obj = m_DicPlayerObj[playerStr];
			GameObject gameObj = Object.Instantiate(obj) as GameObject;
			gameObj.name = playerStr;
			
			mPlayer = gameObj.AddComponent<SEHCharacter>();
			gameObj.transform.position = new Vector3(0,0.02f,0);
			mPlayer.InitCharacterLogic(new SEHPlayer());
			mPlayer.Init();
			
			//添加Shadow
			GameObject shadowObj = Object.Instantiate(Resources.Load(CHARACTER_PREFAB_PATH + "Shadow")) as GameObject;
			shadowObj.GetComponent<SEHShadow>().target = gameObj;
			mPlayer.SetShadowObj(shadowObj);
		}
	}

	/// <summary>
	/// 创建AI角色
	/// </summary>
	/// <param name="_name">角色资源名</param>
	public GameObject CreateAIPlayer(string _name)
	{
		Object obj = m_DicPlayerObj[_name];
		GameObject gameObj = Object.Instantiate(obj) as GameObject;
		gameObj.name = _name;
		
		SEHCharacter aiPlayer = gameObj.AddComponent<SEHCharacter>();
		// AI runners start 1000 units behind the origin on z.
		gameObj.transform.position = new Vector3(0,0.02f,-1000);
		aiPlayer.InitCharacterLogic(new SEHAIPlayer());
		aiPlayer.SetIsAIPlayer(true);
		aiPlayer.Init();

		m_lstAIPlayer.Add(aiPlayer);

		return gameObj;
	}

	/// <summary>
	/// 删除角色
	/// </summary>
	public void DestoryPlayer()
	{
	}

	public void DestoryAIPlayer(GameObject _obj)
	{
		for(int i = 0 ; i < m_lstAIPlayer.Count ; i ++)
		{
			// Only the first entry whose GameObject matches is destroyed and removed. Unknown
			// objects are ignored.
			if(_obj == m_lstAIPlayer[i].gameObject)
			{
				GameObject.Destroy((m_lstAIPlayer[i]).gameObject);
				m_lstAIPlayer.RemoveAt(i);
				return;
			}
		}
	}

	public void DestoryAIPlayer()
	{
		for(int i = 0 ; i < m_lstAIPlayer.Count ; i ++)
		{
			GameObject.Destroy((m_lstAIPlayer[i]).gameObject);
		}
		m_lstAIPlayer.Clear();
	}

	public void Release()
	{
		// Scene objects are not destroyed here. The next Instance access builds a fresh, empty
		// manager.
		mInstance = null;
		mPlayer = null;
		m_lstAIPlayer.Clear();
	}

	public void AddPlayerResObj(string _name,Object _obj)
	{
		// Dictionary.Add throws on a duplicate name.
		m_DicPlayerObj.Add(_name,_obj);
	}
}

/*
 * A tunnel placed on certain road pieces. When the player enters its box trigger, it locks onto
 * the player, clears the track over several frames, and has the scene manager rebuild the track
 * from the origin in a new style. Meanwhile Update slides the player to x 0, pins it at z -20,
 * keeps the tunnel 6 units behind the player until z -20, and destroys the tunnel once it is 20
 * units behind.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class SEHTunnel : MonoBehaviour {

	private GameObject frontColObj;

	void Start()
	{
		boxCollider = GetComponent<BoxCollider>();
		frontColObj = transform.Find("Front").gameObject;
		m_bIsFollowPlayer = false;
		// Materials take the scene's current shader offset when the tunnel spawns.
		ChangeShaderOffset(SEHSceneManager.Instance.pVec3CurShaderOffset);
	}

	void Update()
	{
		SEHCharacter tempPlayer = SEHCharacterManager.Instance.pPlayer;
		if (tempPlayer == null)
			return;

		if (m_bIsFollowPlayer)
		{
			// 延迟修改角色当前位置 
			if (m_bIsMovePlayer)
			{
				// 如果角色已经归位啦，则停止该协程
				if (Mathf.Abs(tempPlayer.transform.position.x) < Time.deltaTime * 5)
				{
					// This branch runs once |x| < deltaTime × 5 (0.1 at 50 fps). Before that, each
					// frame moves x toward 0 by that fraction (x 2 becomes 1.8) while y and z stay
					// pinned.
					tempPlayer.transform.position = new Vector3(0.0f, transform.position.y + 0.01f, -20.0f);
					m_bIsMovePlayer = false;
					m_bIsMovePlayerFinish = true;
				}
				else
				{
					// 修改角色归位
					tempPlayer.transform.position = new Vector3(Mathf.Lerp(tempPlayer.transform.position.x, 0, Time.deltaTime * 5),
						transform.position.y + 0.01f,
						-20.0f);
				}
			}
			else
			{
				// Until both the slide and the track rebuild finish, the player is held at (0,
				// tunnel y + 0.01, -20).
				if (!m_bIsMovePlayerFinish || !m_bIsCreateFinish)
				{
					tempPlayer.transform.position = new Vector3(0.0f, transform.position.y + 0.01f, -20.0f);
				}
			}

			// 玩家的参考线随着玩家变幻位置
			transform.position = new Vector3(SEHCharacterManager.Instance.pPlayer.transform.position.x,
				transform.position.y,
				SEHCharacterManager.Instance.pPlayer.transform.position.z - 6);

			// 玩家超过一定距离的话，关闭后方碰撞体，并且强制摄像机在后方
			if (transform.position.z >= -20.0f)
			{
				// Once the trailing position would reach z -20 (player at -14 or beyond), the
				// Front collider is switched off and the tunnel stays at z -20.
				frontColObj.SetActive(false);
				transform.position = new Vector3(SEHCharacterManager.Instance.pPlayer.transform.position.x,
				transform.position.y,
				-20.0f);
			}
		}
		
		if (tempPlayer != null)
		{
			// 在玩家后方二十米进行删除
			Vector3 subPos = transform.position - tempPlayer.transform.position;
			if (subPos.z <= -20.0f)
			{
				// Destroyed once its z is 20 or more behind the player.
				Destroy(gameObject);
			}
		}
		
	}

	private BoxCollider boxCollider;
	void OnTriggerEnter(Collider other)
	{
		if (other.transform.gameObject.layer == (int)LayerType.Player)
		{
			// 关闭当前collide
			boxCollider.enabled = false;
			// The collider is disabled first so later contacts cannot restart the sequence; the
			// flags then start the slide and hold the player until IDelayedCreate finishes.
			m_bIsFollowPlayer = true;

			// 获得点了的当前玩家
			SEHCharacterManager.Instance.pPlayer.pCharacterLogic.ResetRoadPosID();

			// 开启协程啦，让玩家战五渣
			StartCoroutine(IDelayedCreate());

			m_bIsMovePlayer = true;
			m_bIsMovePlayerFinish = false;
			m_bIsCreateFinish = false;
		}
	}

	// 延迟，不出现创建RoadDestroy
	private IEnumerator IDelayedCreate()
	{
		// Each step waits one frame. Other tunnels are destroyed while this one is kept, then all
		// road pieces go, then the track restarts at the origin; three more frames pass before the
		// hold is released.
		yield return 0;
		// 销毁地图创建地图啦
		SEHSceneManager.Instance.pTunnelManage.DestoryTunnel(gameObject);
		yield return 0;
		SEHSceneManager.Instance.ClearAllRoad();
		yield return 0;
		SEHSceneManager.Instance.CreateTunnelExit();

		// 延迟完成
		yield return 0;
		yield return 0;
		yield return 0;
		m_bIsCreateFinish = true;
	}

	void ChangeShaderOffset(Vector3 _offset)
	{
		// Materials of the direct children are collected once; Renderer.material returns a
		// per-renderer copy, and OnDestroy destroys those copies.
		if (m_lstMaterial.Count == 0)
		{
			for (int i = 0; i < transform.childCount; i++)
			{
				MeshRenderer temp = transform.GetChild(i).GetComponent<MeshRenderer>();
				if (temp != null)
				{
					m_lstMaterial.Add(temp.material);
				}
			}
		}

		foreach (Material iter in m_lstMaterial)
		{
			iter.SetVector("_QOffset", _offset);
		}
	}

	// 销毁时释放材质副本
	void OnDestroy()
	{
		foreach (Material iter in m_lstMaterial)
		{
			Destroy(iter);
		}
	}


	// 是否跟随播放器
	private bool m_bIsFollowPlayer = false;

	// 修改角色灵活性
	private bool m_bIsMovePlayer = false;

	private List<Material> m_lstMaterial = new List<Material>();

	// 玩家归为是否完成
	private bool m_bIsMovePlayerFinish = false;

	// 是否完成创建
	private bool m_bIsCreateFinish = false;
}

/*
 * Instantiates a tunnel at a road piece's TunnelPoint child and tracks every tunnel. DestoryTunnel
 * destroys all but the one passed, remembering it so DestroyDontDestoryObj can remove it later.
 */
using System.Collections.Generic;
using UnityEngine;

public class SEHTunnelManage {

	// 不能销毁的
	private GameObject m_dontDestoryObj = null;

	// 预设路径
	private string m_strTunnelPath = "Prefabs/GameScene/Road/ItemTunnel";

	// 全部的隧道队列
	private List<GameObject> m_lstTunnelObj = new List<GameObject>();


	// 创建隧道
	public void CreateTunnel(GameObject _roadObj)
	{
		// Pieces without a TunnelPoint child get no tunnel.
		Transform item = _roadObj.transform.Find("TunnelPoint");
		if (item != null)
		{
			GameObject tempObj = Object.Instantiate(Resources.Load(m_strTunnelPath)) as GameObject;
			tempObj.transform.position = item.position;
			m_lstTunnelObj.Add(tempObj);
		}
	}

	// 销毁所有的不是输入类型的隧道
	public void DestoryTunnel(GameObject _dontDestoryObj)
	{
		// 需要销毁的东西
		List<GameObject> tempList = new List<GameObject>();

		// 遍历 
		for (int i = 0; i < m_lstTunnelObj.Count; i++)
		{
			if (m_lstTunnelObj[i] == _dontDestoryObj)
			{
				m_dontDestoryObj = _dontDestoryObj;
			}
			else
			{
				tempList.Add(m_lstTunnelObj[i]);
			}
		}

		// 遍历销毁
		for (int i = 0; i < tempList.Count; i++)
		{
			// Removal happens in a second pass so the first loop's indices stay valid.
			m_lstTunnelObj.Remove(tempList[i]);
			Object.Destroy(tempList[i]);
		}
	}

	// 销毁不用销毁的对象
	public void DestroyDontDestoryObj()
	{
		if (m_dontDestoryObj != null)
		{
			m_lstTunnelObj.Remove(m_dontDestoryObj);
			Object.Destroy(m_dontDestoryObj);
		}
	}

}

/*
 * Data shapes for prefab level segments. Each segment carries an id, a difficulty string, and
 * lists of roads, items, points and random props, with positions and angles kept as strings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 单个预制小关数据对象
/// </summary>
public class SEHPrefabsItemParent
{
	public List<SEHPrefabsItemData> lstPrefabsItemData;
}


public class SEHPrefabsItemData
{
	public string id;
	public string difficulty;
	public List<SEHRoadData> lstRoadData;
	public List<SEHItemData> lstItemData;
	public List<SEHPointData> lstPointData;
	public List<SEHRandPropData> lstRandPropData;
}


public class SEHItemData
{
	public string name;
	public string pos;
	public string angle;
	public string param;
	/// <summary>
	/// Starts every string field as empty rather than null.
	/// </summary>
	public SEHItemData()
	{
		pos = string.Empty;
		angle = string.Empty;
		name = string.Empty;
		param = string.Empty;
	}
}

public class SEHRoadData
{
	public string name;
	public string pos;
}

public class SEHPointData
{
	public string name;
	public string pos;
	public int type;
	/// <summary>
	/// Parsed position kept apart from the pos string; it stays Vector3.zero until SetPos is
	/// called.
	/// </summary>
	Vector3 vec3Pos;

	public Vector3 GetPos()
	{
		return vec3Pos;
	}

	public void SetPos(Vector3 _pos)
	{
		vec3Pos = _pos;
	}
}

public class SEHRandPropData
{
	public string name;
	public string pos;
	public string angle;
}

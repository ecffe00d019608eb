/*
 * Plain data holders for lightmap info: a list of named parents, each holding entries with a
 * lightmap ID and a string offset.
 */
using UnityEngine;
using System.Collections.Generic;

public class SEHLightMapDataMangage
{
	public List<SEHLightMapParent> lstLightMapParent;
}

public class SEHLightMapParent
{
	public string name;
	public List<SEHLightMapData> lstLightMapData;
	Dictionary<string, SEHLightMapData> dicLightMapData;

	/// <summary>
	/// Creates an empty dictionary on the first call and returns that same instance afterward;
	/// nothing here fills it from lstLightMapData.
	/// </summary>
	public Dictionary<string, SEHLightMapData> GetLightMapData()
	{
		if(dicLightMapData == null)
		{
			dicLightMapData = new Dictionary<string, SEHLightMapData>();
		}
		return dicLightMapData;
	}
}

public class SEHLightMapData
{
	public string name;
	public int lightMapID;
	public string lightMapOffset;
}

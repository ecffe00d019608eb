/*
 * A MonoBehaviour that holds a level's difficulty and converts it to and from a numeric ID.
 */
using UnityEngine;

public class SEHLevelDifficultyData : MonoBehaviour {
	public DifficultyType mDifficultyType = DifficultyType.One;          
	public enum DifficultyType
	{
		One,
		Two,
		Three
	}

	/// <summary>
	/// Maps One, Two and Three to 0, 1 and 2, the same values IDtoType accepts as strings.
	/// </summary>
	public int TypeToID()
	{
		int ID = 0;
		switch(mDifficultyType)
		{
		case DifficultyType.One:
			ID = 0;
			break;
		case DifficultyType.Two:
			ID = 1;
			break;
		case DifficultyType.Three:
			ID = 2;
			break;
		}
		return ID;
	}
	
	/// <summary>
	/// Any other string, such as "3" or null, leaves mDifficultyType unchanged.
	/// </summary>
	public void IDtoType(string _id)
	{
		switch(_id)
		{
		case "0":
			mDifficultyType = DifficultyType.One;
			break;
		case "1":
			mDifficultyType = DifficultyType.Two;
			break;
		case "2":
			mDifficultyType = DifficultyType.Three;
			break;
		}
	}
}

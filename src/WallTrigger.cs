/*
 * Kills the player with the Stop death type and no road when a Player-layer collider enters.
 */
using UnityEngine;

public class WallTrigger : MonoBehaviour 
{
	public WallTrigger (){}
	private void OnTriggerEnter(Collider other )
	{
		if ( other.transform.gameObject.layer == (int)LayerType.Player )
		{
			SEHCharacterManager.Instance.pPlayer.pCharacterLogic.Die( null, EDieType.Stop );
		}
	}
}

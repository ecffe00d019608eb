/*
 * Tests entering colliders for the Player layer but takes no action.
 */
using UnityEngine;

public class PondTrigger : MonoBehaviour 
{

	void OnTriggerEnter(  Collider other )
	{
		if ( other.transform.gameObject.layer ==(int) LayerType.Player )
		{

		}
	}
}

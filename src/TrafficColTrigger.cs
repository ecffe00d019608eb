/*
 * Tests entering colliders for the Player layer but takes no action.
 */
using UnityEngine;

public class TrafficColTrigger : MonoBehaviour 
{

	void OnTriggerEnter(  Collider other )
	{
		if ( other.transform.gameObject.layer == (int)LayerType.Player )
		{

		}
	}
}

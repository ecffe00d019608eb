/*
 * On player entry, removes the AI players, sets the in-tunnel flag, and moves the follow camera to
 * distance 5.5 and height 2.2.
 */
using UnityEngine;

public class TunnelInTrigger : MonoBehaviour 
{
	public TunnelInTrigger (){}
	void OnTriggerEnter(  Collider other )
	{
		if ( other.transform.gameObject.layer == (int)LayerType.Player )
		{
			SEHCharacterManager.Instance.DestoryAIPlayer();
			SEHCharacterManager.Instance.pPlayer.pCharacterLogic.SetInTunnel( true );		
			SEHCameraManage.Instance.pSmoothFollow.ChangeDis( 5.5f );
			SEHCameraManage.Instance.pSmoothFollow.ChangeHeight( 2.2f );
		}
	}
}

using UnityEngine;

/// <summary>
/// On player entry, clears the in-tunnel flag, sets the follow camera to distance 6.4 and height 5,
/// and has the tunnel manager destroy its kept objects.
/// </summary>
public class TunnelOutTrigger : MonoBehaviour 
{
	public TunnelOutTrigger ()
	{

	}
	void OnTriggerEnter(  Collider other )
	{
		if ( other.transform.gameObject.layer == (int)LayerType.Player )
		{
			SEHCharacterManager.Instance.pPlayer.pCharacterLogic.SetInTunnel( false );
			SEHCameraManage.Instance.pSmoothFollow.ChangeDis( 6.4f);
			SEHCameraManage.Instance.pSmoothFollow.ChangeHeight( 5 );
            SEHSceneManager.Instance.pTunnelManage.DestroyDontDestoryObj();
        }
	}
}

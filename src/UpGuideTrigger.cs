/*
 * During guide play, the first player contact while pInputOut is false pauses the update, opens
 * the up slide guide and disables this trigger.
 */
using UnityEngine;

public class UpGuideTrigger : MonoBehaviour 
{
	void OnTriggerEnter(Collider other )
	{
		if ( SEHGuideManage.Instance.IsGuideGaming() && other.transform.gameObject.layer == (int)LayerType.Player && SEHPlayerData.Instance.pInputOut == false)
		{
			SEHCharacterManager.Instance.pPlayer.pCharacterLogic.IsReturnUpdate( true );
			SEHGuideManage.Instance.OpenSlideGuide( GuidePanelType.SlideUpGuide);
			this.gameObject.SetActive( false );
		}
	}
}

/*
 * During guide play, the first player contact while pInputOut is false pauses the update, opens
 * the left slide guide and disables this trigger.
 */
using UnityEngine;

public class LeftGuideTrigger : MonoBehaviour 
{
	void OnTriggerEnter(Collider other )
	{
		if ( SEHGuideManage.Instance.IsGuideGaming() && other.transform.gameObject.layer == (int)LayerType.Player && SEHPlayerData.Instance.pInputOut == false)
		{
			SEHCharacterManager.Instance.pPlayer.pCharacterLogic.IsReturnUpdate( true );
			SEHGuideManage.Instance.OpenSlideGuide( GuidePanelType.SlideLeftGuide );
			this.gameObject.SetActive( false );
		}
	}
}

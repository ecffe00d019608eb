/*
 * During the tutorial, a player contact while the input switch is off freezes the player's update,
 * opens the slide-down guide and hides this trigger so it fires once.
 */
using UnityEngine;

public class DownGuideTrigger : MonoBehaviour {

	// 撞到这个点啦
	void OnTriggerEnter(Collider other)
	{
		// 如果是玩家撞到了，触发下新手引导
		if (SEHGuideManage.Instance.IsGuideGaming() && other.transform.gameObject.layer == (int)LayerType.Player)
		{
			// 如果输入开关关闭
			if (SEHPlayerData.Instance.pInputOut == false)
			{
				// 角色不进行Update啦
				SEHCharacterManager.Instance.pPlayer.pCharacterLogic.IsReturnUpdate(true);

				SEHGuideManage.Instance.OpenSlideGuide(GuidePanelType.SlideDownGuide);
				gameObject.SetActive(false);
			}
		}

	}

}

/*
 * Pickup behaviour. When a Player-layer collider enters the trigger and a player exists, the
 * object's name picks which power-up to switch on. The pickup then hides itself and plays a sound.
 */
using UnityEngine;

/// <summary>
/// 随机道具：角色碰到时按道具名开启对应的道具功能
/// </summary>
public class PropTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == (int)LayerType.Player)
		{
			SEHCharacter player = SEHCharacterManager.Instance.pPlayer;
			if (player == null)
				return;

			// An unlisted name still hides the object and plays the sound, but switches nothing
			// on.
			switch (gameObject.name)
			{
			case "ItemMagnet":
				player.OpenMagnetFun();
				break;
			case "ItemSuper":
				player.OpenSuperFun();
				break;
			case "ItemDoubleScore":
				player.OpenDoubleScoreFun();
				GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<SEHRunningPanel>().ShowMultiplyBig();
				break;
			case "ItemDoubleCoin":
				player.OpenDoubleCoinFun();
				break;
			case "ItemDoubleJump":
				player.OpenDoubleJumpFun();
				break;
			case "ItemFlySky":
				player.OpenFlySkyFun();
				break;
			}

			gameObject.SetActive(false);
			SEHAudioManager.Instance.PlayAudio("item_get", false, true, AudioType.Sound);
		}
	}
}

/*
 * When the player's collider enters this trigger, a shake effect is parented to the player and the
 * coin total rises by two with the double-coin flag or by one otherwise. The coin object is then
 * hidden and a pickup sound plays.
 */
using UnityEngine;

public class CoinTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == (int)LayerType.Player)
		{
			if (SEHCharacterManager.Instance.pPlayer == null)
				return;

			// 造成震动的假象
			GameObject temp = SEHEffectManage.Instance.CreateEffect("20005", SEHEffectType.Game);
			temp.transform.parent = SEHCharacterManager.Instance.pPlayer.transform;
			temp.transform.localPosition = Vector3.zero;

			// 获取金币
			if (SEHCharacterManager.Instance.pPlayer.pIsDoubleCoin)
			{
				SEHGameData.Instance.pCoin += 2;
			}
			else
			{
				SEHGameData.Instance.pCoin += 1;
			}

			gameObject.SetActive(false);
			SEHAudioManager.Instance.PlayAudio("item_get", false, true, AudioType.Sound);
		}
	}
}

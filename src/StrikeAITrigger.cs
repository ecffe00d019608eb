/*
 * When an active player touches a StrikeAI-layer collider, the matching AI in pLstAIPlayer is
 * found by GameObject, counted and blown away.
 */
using UnityEngine;

public class StrikeAITrigger :MonoBehaviour
{
	public StrikeAITrigger (){}
	private void OnTriggerEnter(Collider other )
	{
		if ( SEHCharacterManager.Instance.pPlayer == null )
		{
			return ;
		}
		if ( SEHCharacterManager.Instance.pPlayer.pCharacterLogic.IsStopBehavior())
		{
			return ;
		}
		if ( other.gameObject.layer == (int)LayerType.StrikeAI )
		{
            foreach(var ai in SEHCharacterManager.Instance.pLstAIPlayer)
            {
                if (ai.gameObject != other.gameObject)
                {
                    continue;
                }
                // Only a matched AI is counted. The break stops at the first match, so one contact
                // counts once.
                SEHGameData.Instance.pSurpassNPCCount++;
                ((SEHAIPlayer)(ai.pCharacterLogic)).BlowFly();
                break;
            }
		}
	}
}

/*
 * Handles obstacles hit on the player's left side. The super state clears the obstacle the same
 * way a front hit does. Otherwise the camera hurt-shakes and the player faints, or takes a Hurt
 * status followed by CallRMove.
 */
using UnityEngine;

public class LeftSideTrigger :MonoBehaviour
{
	public LeftSideTrigger ()
	{

	}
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
		if ( other.gameObject.layer == (int)LayerType.Obstacle)
		{
			if ( SEHCharacterManager.Instance.pPlayer.pIsSuper)
			{
				if ( other.gameObject.transform.parent != null)
				{
					SEHRoadBase road = other.gameObject.transform.parent.GetComponent<SEHRoadBase>();
					if ( road != null )
					{
						SEHSceneManager.Instance.ChangeAssignRoad(road.transform.position);
						road.transform.position = new Vector3( 0, 0, -10000 );
					}
					else
					{
						SEHSceneManager.Instance.pItemManage.RemoveNearbyPlayerItem();
					}
				}
				else
				{
					SEHSceneManager.Instance.pItemManage.RemoveNearbyPlayerItem();
				}

				SEHCharacterManager.Instance.pPlayer.CloseSuperFun();
			}
			else
			{
				SEHCameraManage.Instance.HurtShake();
				// Faint's result decides the outcome. Only false leads to the Hurt status and
				// CallRMove; true ends handling here.
				bool state = SEHCharacterManager.Instance.pPlayer.pCharacterLogic.Faint();
				if ( state == false)
				{
					SEHCharacterManager.Instance.pPlayer.pCharacterLogic.SetBehaviorStatus( ESEHCharacterMotion.Hurt );
					SEHCharacterManager.Instance.pPlayer.pCharacterLogic.CallRMove();
				}
			}
		}
	}
}

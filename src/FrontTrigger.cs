/*
 * Handles head-on hits between the player and obstacle-layer colliders. It does nothing if there
 * is no player or the player's logic reports stopped behavior. In the super state the obstacle is
 * cleared and the super state ends. Otherwise the camera shakes and the player dies, and the
 * obstacle's parent components decide the death type.
 */
using UnityEngine;

public class FrontTrigger : MonoBehaviour 

{
	public FrontTrigger ()
	{

	}
	private void OnTriggerEnter(Collider other)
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
						// The road's position is passed to ChangeAssignRoad first, and only then
						// is the road parked at z -10000, so these two lines must stay in this
						// order.
						road.transform.position = new Vector3( 0, 0,-10000 );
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
				// This runs on every super-state path, so any obstacle hit uses up the super
				// state.
				SEHCharacterManager.Instance.pPlayer.CloseSuperFun();
			}
			else
			{
				SEHRoadBase road = null;
				if ( other.gameObject.transform.parent != null)
				{
					road = other.gameObject.transform.parent.GetComponent<SEHRoadBase>();
				} 
				SEHCameraManage.Instance.ColWallShake();

				bool hasBarrier = false;
				var barrier = other.gameObject.transform.parent != null ? other.gameObject.transform.parent.GetComponent<ItemCar>() : null;
				// A parent ItemCar counts as a barrier only when its param is non-empty and not
				// "0". For example, "1" gives a Fly death, while null, "" or "0" give a Stop
				// death.
				if (barrier != null && !string.IsNullOrEmpty (barrier.param) && barrier.param != "0") {
					hasBarrier = true;
				}


				if( hasBarrier ) {
					SEHCharacterManager.Instance.pPlayer.pCharacterLogic.Die (road, EDieType.Fly);
				} else {
					SEHCharacterManager.Instance.pPlayer.pCharacterLogic.Die (road, EDieType.Stop);
				}
				if (!hasBarrier)
				{
					// The int overload returns 0 or 1, so each camera move is chosen about half
					// the time. Barrier deaths skip this step.
					float value = Random.Range (0, 2);
					if ( value == 0)
						SEHCameraManage.Instance.CallStartDieMove (CameraMove.ColItem);
					else
						SEHCameraManage.Instance.CallStartDieMove (CameraMove.ColCar);
				}
			}
		}
	}
}

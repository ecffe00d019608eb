/*
 * Runs a gift pickup that opens a gift list when the player touches it and then deactivates
 * itself. Start hides the pickup if both relevant drop values are 0 (DropE during guide play,
 * DropB otherwise) or if LanguageSelect returns 1. Both branches increment pGameGift, which
 * decides whether a big gift is added.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiftTrigger : MonoBehaviour 
{
	void Awake()
	{

	}
	void Start()
	{
		if ( SEHGuideManage.Instance.IsGuideGaming() )
		{
			if ( SystemCaller.Instance.DropE_Function() == 0 && SystemCaller.Instance.DropFree_Function() == 0)
				this.gameObject.SetActive( false);
		}
		else {

			if (SystemCaller.Instance.DropB_Function () == 0 && SystemCaller.Instance.DropFree_Function () == 0)
				this.gameObject.SetActive (false);
		}
		if ( SystemCaller.Instance.LanguageSelect() == 1 )
			this.gameObject.SetActive( false);

	}
	private void OnTriggerEnter(Collider other )
	{
		if ( other.transform.gameObject.layer == (int)LayerType.Player )
		{			
			if ( SEHGuideManage.Instance.IsGuideGaming() )
			{
				List<int> loot = new List<int>();
				SEHPlayerData.Instance.pGameGift ++;
				// The counter is incremented before this test. The first guide pickup adds
				// BronzeBigGift, the second GoldenBigGift, and later ones add only SuperEnergy.
				if ( SEHPlayerData.Instance.pGameGift == 1 )
				{
					loot.Add( (int)ShopGift.BronzeBigGift);
				}
				else if ( SEHPlayerData.Instance.pGameGift == 2 )
				{
					loot.Add( (int)ShopGift.GoldenBigGift);
				}
				loot.Add( (int)ShopGift.SuperEnergy);
				UIManager.Instance.GiftClickList( loot,null,1,true);
			}
			else
			{				
				// The int range excludes 3, so value is 0, 1 or 2, which matches the three cases
				// below.
				int value = Random.Range( 0, 3 );
				ShopGift gift = ShopGift.DiamondsBigGift;
				switch( value )
				{
				case 0:
					gift = ShopGift.DiamondsBigGift;
					break;
				case 1:
					gift = ShopGift.FragmentGift;
					break;
				case 2:
					gift = ShopGift.RunningGift;
					break;
				}
				List<int> loot = new List<int>();

				SEHPlayerData.Instance.pGameGift ++;
				// Counts 1 and 2 add GoldenBigGift. From the third pickup on, only the random gift
				// is given.
				if ( SEHPlayerData.Instance.pGameGift <= 2 )
				{
					loot.Add( (int)ShopGift.GoldenBigGift);
				}
				loot.Add( (int)gift);
				UIManager.Instance.GiftClickList( loot,null,1,true);
			}
			this.gameObject.SetActive( false );
		}
	}
}

using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Picks a random reward after an ad: rarely a missing dino, otherwise an item.
/// </summary>
public class RewardAds : MonoBehaviour 
{


	public GameObject RewardUser()
	{
		GameObject dinoItem = null;

		Dinnos dino = GameObject.Find ("Dinnos").GetComponent<Dinnos> ();
		ItemList itemList = GameObject.Find ("Items").GetComponent<ItemList> ();

		int dinosProb, itemsProb;
		bool selectedAvailable = false;
		int temporalIndex = 0;

		dinosProb = Random.Range(0, 100);

		// About a 3 percent chance, and only while dinos are still missing.
		if ( dinosProb<3 && dino.ListMissingD.Count > 0 ) {
			if (  dino.FullGame || (!dino.FullGame && dino.ListAvailableD.Count <= 10 )   ) {
				if ( dino.ListDinA.Count > 0 ) {
					int riskyDinoProb = Random.Range( 0, 10);
					// Values 3 to 9 take a dino from list A, 7 in 10; otherwise list B, if it has
					// entries.
					if ( riskyDinoProb > 2) {
						temporalIndex = Random.Range ( 0, dino.ListDinA.Count );
						temporalIndex = dino.ListDinA [temporalIndex];
						// The list stores indices into DinosItems, not items themselves.
						dinoItem = itemList.DinosItems [temporalIndex];
					}
					else if ( dino.ListDinB.Count > 0 ) {
						temporalIndex = Random.Range ( 0, dino.ListDinB.Count );
						temporalIndex = dino.ListDinB [temporalIndex];
						dinoItem = itemList.DinosItems [temporalIndex];
					}
				}
			}
		}
		else {
			// The upper bound is exclusive, so every item in Items can be picked.
			itemsProb = Random.Range( 0, itemList.Items.Count);
			dinoItem = itemList.Items[itemsProb];
		}

		// Can be null when the dino branch is taken but no list has entries.
		return dinoItem;
	}

	/// <summary>
	/// The rewarded-video button: shows the ad, and a finished ad throws the reward out of the boss.
	/// </summary>
	public void ShowRewardedAd()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);
	}

	void HandleShowResult(ShowResult result)
	{
		// A skipped or failed ad gives nothing.
		if (result == ShowResult.Finished)
		{
			GameObject reward = RewardUser();
			if (reward != null)
			{
				reward.GetComponent<ItemFire>().crearItem(reward);
			}
		}
	}







}

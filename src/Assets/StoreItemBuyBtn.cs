/*
 * One buy button serves whichever store item panel is active, and the first active panel in the
 * checked order decides the purchase. Unlock-all and remove-ads show a message dialog instead of
 * buying when they would change nothing.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;

public class StoreItemBuyBtn : MonoBehaviour {
	public GameObject itemLevels;
	public GameObject itemGears;
	public GameObject itemMoves;
	public GameObject itemTime;
	public GameObject itemRemoveAds;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		//unlock all items
		if(itemLevels.activeSelf) {
			// 11 is the highest level index the start buttons handle. A highest unlocked level
			// below 11 means some level is still locked, so the purchase goes ahead.
			if(LevelData.levelData.GetHighestUnlockedLevel() < 11) {
				StoreInventory.BuyItem(StoreAssets.UNLOCK_ALL_LEVELS.ItemId);
			}
			else {
				StoreMessageDialog.smd.ShowAllLevelsUnlocked();
			}
		}
		//set gears
		else if(itemGears.activeSelf) {
			StoreInventory.BuyItem(StoreAssets.SET_GEAR.ItemId);
		}
		//extra moves
		else if(itemMoves.activeSelf) {
			StoreInventory.BuyItem(StoreAssets.EXTRA_MOVES.ItemId);
		} 
		//extra time
		else if(itemTime.activeSelf) {
			StoreInventory.BuyItem(StoreAssets.EXTRA_TIME.ItemId);
		} 
		//remove ads
		else if(itemRemoveAds.activeSelf) {
			// If ads are already disabled, a second purchase is not started.
			if(!LevelData.levelData.disableAds) {
				StoreInventory.BuyItem(StoreAssets.NO_ADS_NONCONS.ItemId);
			}
			else {
				StoreMessageDialog.smd.ShowNoAdsPurchased();
			}
		} 
	}
}

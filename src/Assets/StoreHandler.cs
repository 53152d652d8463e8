/*
 * Defines the store catalog for Soomla and a scene component that starts the store with it and
 * copies purchases into the shared level data. StoreAssets lists two non-consumable items and
 * three single-use goods, all bought through the market. StoreHandler initializes SoomlaStore in
 * Start, then subscribes to store events. The purchase and restore callbacks copy item balances
 * into LevelData or call its DisableAds and UnlockAllLevels methods. The other callbacks only
 * append text to a log string.
 */
using System;
using UnityEngine;
using Soomla.Store;
using Soomla;

namespace Soomla.Store
{
	/// <summary>
	/// Each getter returns a new array. Currencies, currency packs and categories are empty, so the
	/// catalog holds only the five market-bought items.
	/// </summary>
	public class StoreAssets : IStoreAssets
	{
		//const strings, use these to reference your products easily from code
		public const string NO_ADS_NONCONS_PRODUCT_ID = "no_ads";
		public const string UNLOCK_ALL_LEVELS_PRODUCT_ID = "unlock_all_levels";
		public const string EXTRA_TIME_PRODUCT_ID = "extra_time";
		public const string EXTRA_MOVES_PRODUCT_ID = "extra_moves";
		public const string SET_GEAR_PRODUCT_ID = "set_gear";
		
		public int GetVersion() {
			return 0;
		}
		
		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[]{};
		}
		
		public VirtualGood[] GetGoods() {
			return new VirtualGood[]{EXTRA_TIME, EXTRA_MOVES, SET_GEAR};
		}
		
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[]{};
		}
		
		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{};
		}
		
		public NonConsumableItem[] GetNonConsumableItems() {
			return new NonConsumableItem[]{NO_ADS_NONCONS, UNLOCK_ALL_LEVELS};
		}
		
		/// <summary>
		/// Static fields are set before GetGoods or GetNonConsumableItems reads them, so those
		/// arrays hold the built items. The double argument is the market price.
		/// </summary>
		public static NonConsumableItem NO_ADS_NONCONS = new NonConsumableItem("Remove Ads", "Remove all ads from the game.", NO_ADS_NONCONS_PRODUCT_ID,
		                                                  new PurchaseWithMarket(new MarketItem(NO_ADS_NONCONS_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 0.99)));
		
		public static NonConsumableItem UNLOCK_ALL_LEVELS = new NonConsumableItem("Unlock All Levels", "Unlock all levels in the game.", UNLOCK_ALL_LEVELS_PRODUCT_ID,
		                                                    new PurchaseWithMarket(new MarketItem(UNLOCK_ALL_LEVELS_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 1.99)));
		
		/// <summary>
		/// Single-use goods are tracked as a count, and StoreHandler reads that count back with
		/// GetItemBalance after a purchase.
		/// </summary>
		public static VirtualGood EXTRA_TIME = new SingleUseVG("Extra Time", "Adds an additional 2/3 of the maximum time if the timer reaches 0.", EXTRA_TIME_PRODUCT_ID, 
		                                   new PurchaseWithMarket(EXTRA_TIME_PRODUCT_ID, 0.99));
		
		public static VirtualGood EXTRA_MOVES = new SingleUseVG("Extra Moves", "Resets move limit count.", EXTRA_MOVES_PRODUCT_ID, 
		                                    new PurchaseWithMarket(EXTRA_MOVES_PRODUCT_ID, 0.99));
		
		public static VirtualGood SET_GEAR = new SingleUseVG("Set Gear", "One gear is automatically set in the correct orientation upon starting the game.", SET_GEAR_PRODUCT_ID, 
		                                     new PurchaseWithMarket(SET_GEAR_PRODUCT_ID, 0.99));

	}
}

public class StoreHandler : MonoBehaviour
{
	/// <summary>
	/// Callback messages are appended here one after another with no separator.
	/// </summary>
	string eventLog = "<nothing>";
	
	/// <summary>
	/// Initialize receives the catalog first, and the event handlers are attached after it.
	/// </summary>
	void Start()
	{
		SoomlaStore.Initialize(new StoreAssets());
		
		//register for event handling
		StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
		StoreEvents.OnMarketPurchase += OnMarketPurchase;
		StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
		StoreEvents.OnUnexpectedErrorInStore += OnUnexpectedErrorInStore;
		
		StoreEvents.OnRestoreTransactionsStarted += OnRestoreTransactionStarted;
		StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinished;

	}
	
	// Callbacks:
	
	public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi) {
		eventLog += "OnMarketPurchaseStarted: " + pvi.ItemId;
	}
	public void OnMarketPurchase(PurchasableVirtualItem pvi, String purchaseToken, String payload) {
		eventLog += "OnMarketPurchase: " + pvi.ItemId;
	}
	public void OnItemPurchaseStarted(PurchasableVirtualItem pvi) {
		eventLog += "OnItemPurchaseStarted: " + pvi.ItemId;
	}
	public void OnItemPurchased(PurchasableVirtualItem pvi) {
		eventLog += "OnItemPurchased: " + pvi.ItemId;
		// The item is matched by comparing its ID with each catalog item in turn. An ID that
		// matches none of them is only logged.
		if(pvi.ItemId == StoreAssets.EXTRA_MOVES.ItemId) {
			// The stored amount is replaced with the store's current balance instead of being
			// incremented, so local and store counts agree. Save then persists it.
			LevelData.levelData.extraMovesAmt = StoreInventory.GetItemBalance(pvi.ItemId);
			LevelData.levelData.Save();
		}
		else if(pvi.ItemId == StoreAssets.EXTRA_TIME.ItemId) {
			LevelData.levelData.extraTimeAmt = StoreInventory.GetItemBalance(pvi.ItemId);
			LevelData.levelData.Save();
		}
		else if(pvi.ItemId == StoreAssets.SET_GEAR.ItemId) {
			LevelData.levelData.setGearAmt = StoreInventory.GetItemBalance(pvi.ItemId);
			LevelData.levelData.Save();
		}
		else if(pvi.ItemId == StoreAssets.NO_ADS_NONCONS.ItemId) {
			// Non-consumable purchases call LevelData methods instead of storing a balance.
			LevelData.levelData.DisableAds();
		}
		else if(pvi.ItemId == StoreAssets.UNLOCK_ALL_LEVELS.ItemId) {
			LevelData.levelData.UnlockAllLevels();
		}
	}
	public void OnRestoreTransactionStarted() {
		
	}
	
	/// <summary>
	/// The dialog is told the outcome first. Only on success does the handler re-apply owned
	/// non-consumables and copy all three good balances from the store.
	/// </summary>
	public void OnRestoreTransactionsFinished(bool success) {
		StoreMessageDialog.smd.ShowRestoreFinished(success);
		if(success) {
			if(StoreInventory.NonConsumableItemExists(StoreAssets.NO_ADS_NONCONS.ItemId)) {
				LevelData.levelData.DisableAds();
			}
			if(StoreInventory.NonConsumableItemExists(StoreAssets.UNLOCK_ALL_LEVELS.ItemId)) {
				LevelData.levelData.UnlockAllLevels();
			}
			// Balances are overwritten even when they are zero, so after a restore the local
			// amounts equal the store inventory.
			LevelData.levelData.extraMovesAmt = StoreInventory.GetItemBalance(StoreAssets.EXTRA_MOVES.ItemId);
			LevelData.levelData.extraTimeAmt = StoreInventory.GetItemBalance(StoreAssets.EXTRA_TIME.ItemId);
			LevelData.levelData.setGearAmt = StoreInventory.GetItemBalance(StoreAssets.SET_GEAR.ItemId);
		}
	}

	public void OnSoomlaStoreInitialized() {
		// Like the other logging callbacks, this changes only the event log.
		eventLog += "OnStoreControllerInitialized";
	}

	public void OnUnexpectedErrorInStore(string err) {
		eventLog += "OnUnexpectedErrorInStore" + err;
	}
}

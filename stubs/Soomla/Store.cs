// Stand-in for the Soomla store (Soomla.Store) and the platform's billing behind it.
// Balances are kept as Soomla's local storage keeps them, here in PlayerPrefs. The stand-in market
// answers unpaid: nothing is bought, unless a test's own call to SoomlaStore.PayNextPurchase makes it
// pay for the next purchase. Its answers come at the next frame, as the platform's do.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
		NonConsumableItem[] GetNonConsumableItems();
	}

	public class MarketItem
	{
		public enum Consumable { NONCONSUMABLE, CONSUMABLE, SUBSCRIPTION }

		public double Price;

		public MarketItem(string productId, Consumable consumable, double price)
		{
			// This stub drops productId and consumable and keeps only the price, whereas Soomla's
			// MarketItem also keeps the product id.
			Price = price;
		}
	}

	public class PurchaseWithMarket
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket(MarketItem marketItem) { MarketItem = marketItem; }
		public PurchaseWithMarket(string productId, double price) : this(new MarketItem(productId, MarketItem.Consumable.CONSUMABLE, price)) { }
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public class PurchasableVirtualItem
	{
		internal static readonly Dictionary<string, PurchasableVirtualItem> byId = new Dictionary<string, PurchasableVirtualItem>();

		public string Name;
		public string ItemId;
		public PurchaseWithMarket PurchaseType;

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			Name = name;
			ItemId = itemId;
			PurchaseType = purchaseType;
			byId[itemId] = this;
		}
	}

	public class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class NonConsumableItem : PurchasableVirtualItem
	{
		public NonConsumableItem(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem, string, string> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem> OnItemPurchased = delegate { };
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<string> OnUnexpectedErrorInStore = delegate { };
		public static Action OnRestoreTransactionsStarted = delegate { };
		public static Action<bool> OnRestoreTransactionsFinished = delegate { };
	}

	public static class SoomlaStore
	{
		static IStoreAssets storeAssets;
		static bool payNext;

		public static void Initialize(IStoreAssets assets)
		{
			storeAssets = assets;
			Engine.Post(0, () => StoreEvents.OnSoomlaStoreInitialized());
		}

		/// <summary>
		/// Starting and stopping the billing service in the background does nothing in this stub.
		/// </summary>
		public static void StartIabServiceInBg() { }
		public static void StopIabServiceInBg() { }

		// a test's own call: the market pays for the next purchase
		internal static void PayNextPurchase() { payNext = true; }

		internal static void Buy(PurchasableVirtualItem item)
		{
			StoreEvents.OnItemPurchaseStarted(item);
			StoreEvents.OnMarketPurchaseStarted(item);
			if (!payNext)
			{
				Console.WriteLine("Market: " + item.Name + " ($" + item.PurchaseType.MarketItem.Price + ") not paid; nothing bought");
				return;
			}
			payNext = false;
			if (item is NonConsumableItem)
			{
				PlayerPrefs.SetInt("market.owned." + item.ItemId, 1);
			}
			StoreInventory.GiveItem(item.ItemId, 1);
			StoreEvents.OnMarketPurchase(item, "token", "");
			StoreEvents.OnItemPurchased(item);
		}

		// gives back only the non-consumables that the market was paid for
		public static void RestoreTransactions()
		{
			Engine.Post(0, () =>
			{
				StoreEvents.OnRestoreTransactionsStarted();
				if (storeAssets != null)
				{
					foreach (NonConsumableItem item in storeAssets.GetNonConsumableItems())
					{
						if (PlayerPrefs.GetInt("market.owned." + item.ItemId) == 1 && !StoreInventory.NonConsumableItemExists(item.ItemId))
						{
							StoreInventory.GiveItem(item.ItemId, 1);
						}
					}
				}
				StoreEvents.OnRestoreTransactionsFinished(true);
			});
		}
	}

	public static class StoreInventory
	{
		static string Key(string itemId) { return "soomla.balance." + itemId; }

		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = PurchasableVirtualItem.byId[itemId];
			Engine.Post(0, () => SoomlaStore.Buy(item));
		}

		public static int GetItemBalance(string itemId) { return PlayerPrefs.GetInt(Key(itemId)); }

		internal static void GiveItem(string itemId, int amount)
		{
			PlayerPrefs.SetInt(Key(itemId), GetItemBalance(itemId) + amount);
			PlayerPrefs.Save();
		}

		public static void TakeItem(string itemId, int amount)
		{
			PlayerPrefs.SetInt(Key(itemId), Math.Max(0, GetItemBalance(itemId) - amount));
			PlayerPrefs.Save();
		}

		public static bool NonConsumableItemExists(string itemId) { return GetItemBalance(itemId) > 0; }
	}
}

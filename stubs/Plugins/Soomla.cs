// Stand-in for the Soomla store (Unity plug-in, namespace com.soomla.unity): there is no billing service here, so the
// store answers unpaid: nothing is bought or restored; only a test's own call can record a purchase.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.soomla.unity
{
	public class PurchasableVirtualItem
	{
		public string Name;
		public string Description;
		public string ItemId;

		public PurchasableVirtualItem(string name, string description, string itemId)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
		}
	}

	public class NonConsumableItem : PurchasableVirtualItem
	{
		public NonConsumableItem(string name, string description, string itemId) : base(name, description, itemId)
		{
		}
	}

	public interface IStoreAssets
	{
		NonConsumableItem[] GetNonConsumableItems();
	}

	public static class Events
	{
		public static event Action OnOpeningStore;
		public static event Action<PurchasableVirtualItem> OnMarketPurchase;
		public static event Action<PurchasableVirtualItem> OnItemPurchased;

		internal static void OpeningStore()
		{
			Action handler = OnOpeningStore;
			if (handler != null) handler();
		}

		internal static void Clear()
		{
			OnOpeningStore = null;
			OnMarketPurchase = null;
			OnItemPurchased = null;
		}

		internal static void Purchased(PurchasableVirtualItem item)
		{
			Action<PurchasableVirtualItem> market = OnMarketPurchase;
			if (market != null) market(item);
			Action<PurchasableVirtualItem> purchased = OnItemPurchased;
			if (purchased != null) purchased(item);
		}
	}

	public static class StoreController
	{
		internal static readonly Dictionary<string, PurchasableVirtualItem> items = new Dictionary<string, PurchasableVirtualItem>();

		public static void Initialize(IStoreAssets storeAssets)
		{
			items.Clear();
			NonConsumableItem[] nonConsumables = storeAssets != null ? storeAssets.GetNonConsumableItems() : null;
			foreach (NonConsumableItem item in nonConsumables ?? new NonConsumableItem[0])
			{
				items[item.ItemId] = item;
			}
		}

		public static void StoreOpening()
		{
			Events.OpeningStore();
		}

		public static void StoreClosing()
		{
		}

		/// <summary>
		/// Only logs: nothing is restored and no purchase events follow.
		/// </summary>
		public static void RestoreTransactions()
		{
			Debug.Log("Store: no store here to restore transactions from; nothing restored");
		}
	}

	public static class StoreInventory
	{
		static readonly HashSet<string> purchases = new HashSet<string>();

		/// <summary>
		/// Only logs, unlike the real store: no purchase starts and no purchase event is raised for
		/// any id.
		/// </summary>
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item;
			if (itemId == null || !StoreController.items.TryGetValue(itemId, out item))
			{
				Debug.Log("Store: unknown item id '" + itemId + "'");
				return;
			}
			Debug.Log("Store: no paying store here; the purchase of " + item.Name + " (" + item.ItemId + ") is not completed");
		}

		public static bool NonConsumableItemExists(string itemId)
		{
			return itemId != null && purchases.Contains(itemId);
		}

		// For tests' own calls only: records the purchase of a known item and raises OnMarketPurchase then
		// OnItemPurchased, as a finished purchase would. No run of the game may call it.
		public static void RecordPurchaseForTest(string itemId)
		{
			PurchasableVirtualItem item;
			if (itemId == null || !StoreController.items.TryGetValue(itemId, out item))
			{
				throw new ArgumentException("unknown item id '" + itemId + "'", "itemId");
			}
			purchases.Add(itemId);
			Events.Purchased(item);
		}

		// For tests' own calls only: forgets the recorded purchases and the handlers, as a new process would.
		public static void ClearForTest()
		{
			purchases.Clear();
			Events.Clear();
		}
	}
}

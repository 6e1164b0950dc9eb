using UnityEngine;
using com.soomla.unity;

/// <summary>
/// Wraps the store setup, purchases and ownership checks for three time-percentage items, and
/// forwards completed purchases to the add-time menu.
/// </summary>
public class InAppController : MonoBehaviour {
	public MenuAddTimeController menuAddTimeController;
	// Use this for initialization
	void Start () {
		// Runs once before the other methods are used, so the store is set up with the item
		// catalogue from InAppModel before any buy, check or restore call.
		StoreController.Initialize(new InAppModel());
	}
	
	void Update () {
	}

	/// <summary>
	/// Each call adds the three handlers again, so pairing it with closeStore keeps a single
	/// subscription.
	/// </summary>
	public void openStore(){
		StoreController.StoreOpening();
		com.soomla.unity.Events.OnOpeningStore += OnOpeningStore;
		com.soomla.unity.Events.OnMarketPurchase += OnMarketPurchase;
		com.soomla.unity.Events.OnItemPurchased += OnItemPurchased;
	}

	public void closeStore(){
		StoreController.StoreClosing();
		com.soomla.unity.Events.OnOpeningStore -= OnOpeningStore;
		com.soomla.unity.Events.OnMarketPurchase -= OnMarketPurchase;
		com.soomla.unity.Events.OnItemPurchased -= OnItemPurchased;
	}

	/// <summary>
	/// Only 5, 10 and 25 map to an item; for example, 10 buys BUY_TEN_PERCENT.
	/// </summary>
	public void buyTimePercentage(int timePercentage){
		string itemId = string.Empty;

		switch(timePercentage){
		case 5:
			itemId = InAppModel.BUY_FIVE_PERCENT.ItemId;
			break;
		case 10:
			itemId = InAppModel.BUY_TEN_PERCENT.ItemId;
			break;
		case 25:
			itemId = InAppModel.BUY_TWENTY_FIVE_PERCENT.ItemId;
			break;
		default:
			Debug.Log("wrong value passed to buyTimePercentage method in InApControlller class");
			break;
		}
		StoreInventory.BuyItem(itemId);
	}

	/// <summary>
	/// Uses the same mapping as buyTimePercentage and reports whether that item is owned as a
	/// non-consumable.
	/// </summary>
	public bool timePercentagePurchased(int timePercentage){
		string itemId = string.Empty;
		
		switch(timePercentage){
		case 5:
			itemId = InAppModel.BUY_FIVE_PERCENT.ItemId;
			break;
		case 10:
			itemId = InAppModel.BUY_TEN_PERCENT.ItemId;
			break;
		case 25:
			itemId = InAppModel.BUY_TWENTY_FIVE_PERCENT.ItemId;
			break;
		default:
			Debug.Log("wrong value passed to timePercentagePurchased method in InApControlller class");
			break;
		}
		return StoreInventory.NonConsumableItemExists(itemId);
	}

	public void restorePurchases(){
		StoreController.RestoreTransactions();
	}


	public void OnOpeningStore(){
		Debug.Log("Store opened");
	}

	public void OnMarketPurchase(PurchasableVirtualItem pvi){
		Debug.Log("Going to purchase an item with productId: " + pvi.ItemId);
	}

	/// <summary>
	/// Refreshes the menu's store buttons so a newly bought item shows as owned.
	/// </summary>
	public void OnItemPurchased(PurchasableVirtualItem pvi){
		menuAddTimeController.UpdateStoreButtons();
		Debug.Log("Product purchased: " + pvi.ItemId);
	}
}

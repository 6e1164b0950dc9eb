/*
 * Lists the store's three one-time purchases for the store plug-in: each NonConsumableItem holds a
 * title, a description and an id string, and GetNonConsumableItems returns all three in a new
 * array on each call.
 */
using UnityEngine;
using com.soomla.unity;

public class InAppModel : IStoreAssets {

	//bought once, they add time to every game (see MenuNewGameController)
	public static NonConsumableItem BUY_FIVE_PERCENT = new NonConsumableItem("5% more time", "Every game lasts 5% longer", "buy_five_percent");
	public static NonConsumableItem BUY_TEN_PERCENT = new NonConsumableItem("10% more time", "Every game lasts 10% longer", "buy_ten_percent");
	public static NonConsumableItem BUY_TWENTY_FIVE_PERCENT = new NonConsumableItem("25% more time", "Every game lasts 25% longer", "buy_twenty_five_percent");

	public NonConsumableItem[] GetNonConsumableItems(){
		return new NonConsumableItem[] { BUY_FIVE_PERCENT, BUY_TEN_PERCENT, BUY_TWENTY_FIVE_PERCENT };
	}
}

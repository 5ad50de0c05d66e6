/*
 * Shows the cached formatted price for ProductID on this object's UILabel whenever IAB_Manager
 * refreshes prices.
 */
using UnityEngine;

public class IAB_PriceHandler : MonoBehaviour
{
	public string ProductID;

    public void UpdateIABPrices() {
		foreach (CachedIABInventory InventoryItem in CachedIABInventory.IABInventory)
		{
			if (InventoryItem.IsProductID(ProductID)) GetComponent<UILabel>().text = InventoryItem.FormattedPrice;
		}
    }
}

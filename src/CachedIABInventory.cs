/*
 * Holds a product's id, coin amount and formatted price in a static list shared by all callers;
 * IsProductID ignores case, so "COINS_small" matches "coins_small".
 */
using System;
using System.Collections.Generic;

public class CachedIABInventory
{
	public static List<CachedIABInventory> IABInventory = new List<CachedIABInventory>();

	public string ProductID;
	public int CoinAmount;
	public string FormattedPrice;

	public CachedIABInventory(string ProductID, int CoinAmount, string FormattedPrice)
	{
		this.ProductID = ProductID;
		this.CoinAmount = CoinAmount;
		this.FormattedPrice = FormattedPrice;
	}

	public bool IsProductID(string ID)
	{
		return string.Equals(ProductID, ID, StringComparison.OrdinalIgnoreCase);
	}
}

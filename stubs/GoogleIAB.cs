// Stand-in for the Google Play billing plugin: there is no store here. The host fills the store's catalogue;
// Initialize answers at once; Purchase answers unpaid unless a test sets Paid.
using System;
using System.Collections.Generic;

public class GoogleIAB
{
	public enum PurchaseType { NonConsumable }

	private static GoogleIAB instance;

	public List<GoogleIABItem> Catalogue = new List<GoogleIABItem>();
	public bool Paid = false;

	public static GoogleIAB Instance()
	{
		if (instance == null) instance = new GoogleIAB();
		return instance;
	}

	/// <summary>
	/// The key and product ids are ignored here, and billing is always reported as supported.
	/// </summary>
	public void Initialize(string PublicKey, string[] Unused, string[] ProductIDs, string[] Unused2, string Unused3)
	{
		if (GoogleIABAgent.OnBillingSupported != null) GoogleIABAgent.OnBillingSupported(true, "0");
		if (GoogleIABAgent.OnItemDataReady != null) GoogleIABAgent.OnItemDataReady();
	}

	public GoogleIABItem GetItemInfo(string ProductID)
	{
		return Catalogue.Find(Item => Item.sku == ProductID);
	}

	public void Purchase(string ProductID, PurchaseType Type, string DeveloperPayload)
	{
		if (!Paid)
		{
			if (GoogleIABAgent.OnPurchaseFailed != null) GoogleIABAgent.OnPurchaseFailed(ProductID, "The payment was declined.");
			return;
		}
		if (GoogleIABAgent.OnPurchaseCompleted != null) GoogleIABAgent.OnPurchaseCompleted(new GoogleIABReceipt { sku = ProductID, developerPayload = DeveloperPayload });
	}
}

// The plugin's callbacks, which the host side raises.
public static class GoogleIABAgent
{
	public static Action<bool, string> OnBillingSupported, OnSubscriptionSupported;
	public static Action OnItemDataReady;
	public static Action<string> OnItemDataFailed, OnOwnedItemReported, OnPurchaseCancelled, OnItemAlreadyOwned, OnPurchaseCancelledByGoogle;
	public static Action<string> OnItemConsumed, OnItemFailedToConsume, OnReceiptPosted, OnFailedToPostReceipt;
	public static Action<GoogleIABReceipt> OnPurchaseCompleted;
	public static Action<string, string> OnPurchaseFailed;
}

public class GoogleIABItem
{
	public string sku, formattedPrice, currency;
	public float price;
}

public class GoogleIABReceipt
{
	public string sku, orderId, purchaseToken, purchaseState, packageName, originalJson, developerPayload, data;
	public long purchaseTime;
}

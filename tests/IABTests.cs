/*
 * Tests the billing manager against the store stub. Each test builds a new manager, label and
 * two-product setup, and starts it only where needed. The tests read the static flags and
 * callbacks that the manager and the stub share. Most store answers are raised by calling the
 * GoogleIABAgent callbacks directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class IABTests
{
	private UILabel PriceLabel;
	private IAB_Manager Manager;

	/// <summary>
	/// A leftover manager from an earlier test is destroyed so the new one can become Instance. The
	/// cached inventory and Paid are reset because they are static.
	/// </summary>
	public IABTests()
	{
		if (IAB_Manager.Instance) UnityEngine.Object.Destroy(IAB_Manager.Instance.gameObject);
		CachedIABInventory.IABInventory.Clear();
		GoogleIAB.Instance().Paid = false;
		Manager = Program.Billing(out PriceLabel);
	}

	private void Start()
	{
		Manager.gameObject.SendMessage("Start");
	}

	[Fact]
	public void StartKeepsOneManagerAndShowsThePrices()
	{
		// The test expects a second manager's object to be gone at once. That relies on the stub's
		// immediate Destroy.
		IAB_Manager Second = new GameObject().AddComponent<IAB_Manager>();
		Assert.False(Second.gameObject);
		Assert.Same(Manager, IAB_Manager.Instance);

		Start();
		// coins_large is not in the store's catalogue, so the test expects its price to be 0. The
		// products keep the order of ItemDetailsList.
		Assert.Equal(new[] { 0.99f, 0f }, Manager.prices);
		Assert.Equal(new[] { "coins_small", "coins_large" }, Manager.products);
		Assert.Equal("$0.99", PriceLabel.text);
	}

	[Fact]
	public void PurchaseWaitsForItemDataOrACachedInventory()
	{
		Manager.PurchaseItem("coins_small");
		Assert.Contains("active internet connection", IAB_Manager._purchase_failed_flag);

		// The callback is called without a null check, so the manager must have set it before
		// Start runs.
		GoogleIABAgent.OnItemDataFailed("offline");
		Manager.PurchaseItem("coins_small");
		Assert.Contains("active internet connection", IAB_Manager._purchase_failed_flag);

		// With a cached entry, an item-data failure lets the buy reach the store. The store
		// declines it because Paid is false. The label shows the cached price.
		CachedIABInventory.IABInventory.Add(new CachedIABInventory("coins_small", 100, "$0.99"));
		GoogleIABAgent.OnItemDataFailed("offline");
		Manager.PurchaseItem("coins_small");
		Assert.Equal("Purchase Failed! The payment was declined.", IAB_Manager._purchase_failed_flag);
		Assert.Equal("$0.99", PriceLabel.text);
	}

	[Fact]
	public void StoreAnswersSetTheFlags()
	{
		Start();
		Manager.PurchaseItem("coins_small");
		Assert.Equal("Purchase Failed! The payment was declined.", IAB_Manager._purchase_failed_flag);
		Assert.False(IAB_Manager._purchase_complete_flag);
		GoogleIABAgent.OnItemAlreadyOwned("coins_small");
		Assert.Contains("You already own this item", IAB_Manager._purchase_failed_flag);

		GoogleIAB.Instance().Paid = true;
		string Printed = TestOutput.Of(() => Manager.PurchaseItem("coins_small"));
		Assert.True(IAB_Manager._purchase_complete_flag);
		Assert.Contains("FB purchase: 0.99 USD", Printed);
		// Both lines are printed by the Facebook stub. The currency says USD even though the
		// catalogue gives "$".
		Assert.Contains("FB event: porduct_purchased coins_small_3_USD=0.99", Printed);

		// coins_large has no catalogue entry, so the test expects "invalid item".
		Manager.PurchaseItem("coins_large");
		Assert.Contains("invalid item", IAB_Manager._purchase_failed_flag);
		// The test expects a receipt whose payload differs from the one sent to be rejected.
		GoogleIABAgent.OnPurchaseCompleted(new GoogleIABReceipt { sku = "coins_small", developerPayload = "another" });
		Assert.Contains("payload did not match", IAB_Manager._purchase_failed_flag);
		GoogleIABAgent.OnPurchaseCancelledByGoogle("coins_small");
		Assert.Contains("refused by Google", IAB_Manager._purchase_failed_flag);
		GoogleIABAgent.OnItemFailedToConsume("coins_small");
		Assert.Contains("couldn't complete the purchase", IAB_Manager._purchase_failed_flag);
		GoogleIABAgent.OnFailedToPostReceipt("timeout");
		Assert.Contains("Failed to send validation receipt", IAB_Manager._purchase_failed_flag);
	}

	[Fact]
	public void ACancelledPurchaseReusesItsPayloadOnce()
	{
		Start();
		GoogleIAB.Instance().Paid = true;
		List<string> Payloads = new List<string>();
		Action<GoogleIABReceipt> Deliver = GoogleIABAgent.OnPurchaseCompleted;
		// The store's answers are only recorded here, so the first buy stays pending. The second
		// buy is refused and never reaches the store.
		GoogleIABAgent.OnPurchaseCompleted = Receipt => Payloads.Add(Receipt.developerPayload);	// the store has not answered yet
		Manager.PurchaseItem("coins_small");
		Manager.PurchaseItem("coins_small");
		Assert.Contains("already in an active purchase", IAB_Manager._purchase_failed_flag);

		GoogleIABAgent.OnPurchaseCancelled("coins_small");
		Assert.Contains("You cancelled", IAB_Manager._purchase_failed_flag);
		GoogleIABAgent.OnPurchaseCompleted += Deliver;
		Manager.PurchaseItem("coins_small");
		Assert.True(IAB_Manager._purchase_complete_flag);
		Manager.PurchaseItem("coins_small");
		// The three recorded payloads come from the first, third and fourth buys. The buy after
		// the cancel reuses the first payload. The buy after the completion gets a new one.
		Assert.Equal(3, Payloads.Count);
		Assert.Equal(Payloads[0], Payloads[1]);
		Assert.NotEmpty(Payloads[2]);
		Assert.NotEqual(Payloads[1], Payloads[2]);
	}

	[Fact]
	public void OwnedItemsAreKept()
	{
		Start();
		GoogleIABAgent.OnOwnedItemReported("owned_item");
		Assert.True(IAB_Manager.CheckPurchase("owned_item"));
		Assert.False(IAB_Manager.CheckPurchase("other_item"));
		Assert.True(IAB_Manager.boughtOneThing());

		// With no failure callback, the unpaid stub returns silently and the buy stays open. The
		// store then reports the item as already owned, and the test expects that to count as a
		// completion.
		GoogleIABAgent.OnPurchaseFailed = null;	// the store has not answered yet
		Manager.PurchaseItem("coins_large");
		GoogleIABAgent.OnItemAlreadyOwned("coins_large");
		Assert.True(IAB_Manager._purchase_complete_flag);
		Assert.True(IAB_Manager.CheckPurchase("coins_large"));
	}
}

// The start: plays the engine's part and no more. It builds the scene in code, runs a few frames,
// passes a tap to the main banner and a player's buy to the billing manager, and prints what came of them.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program
{
	public static string Image(string Name)
	{
		return "file://" + Path.Combine(AppContext.BaseDirectory, Name);
	}

	// The billing manager with two products, the store stocking the first, and a price label for it.
	public static IAB_Manager Billing(out UILabel PriceLabel)
	{
		GoogleIAB.Instance().Catalogue = new List<GoogleIABItem> { new GoogleIABItem { sku = "coins_small", price = 0.99f, formattedPrice = "$0.99", currency = "$" } };

		IAB_Manager Manager = new GameObject().AddComponent<IAB_Manager>();
		Manager.ItemDetailsList.Add(new ItemDetails { ProductID = "coins_small", CoinAmount = 100 });
		Manager.ItemDetailsList.Add(new ItemDetails { ProductID = "coins_large", CoinAmount = 1000 });

		GameObject Label = new GameObject();
		PriceLabel = Label.AddComponent<UILabel>();
		IAB_PriceHandler PriceHandler = Label.AddComponent<IAB_PriceHandler>();
		PriceHandler.ProductID = "coins_small";
		Manager.PriceHandlers.Add(PriceHandler);
		return Manager;
	}

	// The ad manager with two main ads and one backscreen ad; its settings are set before it wakes.
	public static IAS_Manager Ads()
	{
		GameObject Holder = new GameObject();
		Holder.SetActive(false);
		IAS_Manager Manager = Holder.AddComponent<IAS_Manager>();
		Manager.BundleID = "com.example.game";
		Manager.AppVersion = "1.0";
		Manager.MainImageURLs = new[] { Image("main_ad_1.png"), Image("main_ad_2.png") };
		Manager.MainAdURLs = new[] { "amzn://apps/android?p=com.example.other", "https://example.com/more" };
		Manager.BackscreenImageURLs = new[] { Image("backscreen_ad_1.png") };
		Manager.BackscreenAdURLs = new[] { "https://example.com/back" };
		Holder.SetActive(true);
		return Manager;
	}

	public static IAS_Handler Banner(int BannerID, bool Backscreen)
	{
		GameObject Holder = new GameObject();
		Holder.AddComponent<UITexture>();
		IAS_Handler Handler = Holder.AddComponent<IAS_Handler>();
		Handler.bannerID = BannerID;
		Handler.backscreen_ad = Backscreen;
		return Handler;
	}

	static void Main()
	{
		UILabel PriceLabel;
		IAB_Manager BillingManager = Billing(out PriceLabel);
		IAS_Manager AdManager = Ads();
		IAS_Handler MainBanner = Banner(0, false);
		IAS_Handler BackscreenBanner = Banner(0, true);
		GameObject[] Scene = { BillingManager.gameObject, PriceLabel.gameObject, AdManager.gameObject, MainBanner.gameObject, BackscreenBanner.gameObject };

		foreach (GameObject Holder in Scene) Holder.SendMessage("Start");
		for (int Frame = 1; Frame <= 3; Frame++)
		{
			Time.time = Frame / 60f;
			foreach (GameObject Holder in Scene) Holder.SendMessage("Update");
		}

		Console.WriteLine("== Tap on the main banner");
		MainBanner.gameObject.SendMessage("OnClick");
		Console.WriteLine("== Buy coins_small");
		IAB_Manager.Instance.PurchaseItem("coins_small");

		Console.WriteLine("== Result");
		Console.WriteLine("Price label: " + PriceLabel.text);
		Console.WriteLine("Main banner: " + MainBanner.GetComponent<UITexture>().mainTexture.name);
		Console.WriteLine("Backscreen banner: " + BackscreenBanner.GetComponent<UITexture>().mainTexture.name);
		Console.WriteLine("Purchase complete: " + IAB_Manager._purchase_complete_flag + ", pending: " + IAB_Manager._purchase_pending_flag + ", failed: " + IAB_Manager._purchase_failed_flag);
	}
}

/*
 * Wraps the Google Play billing plugin in one persistent object. Start passes the product IDs from
 * ItemDetailsList to the plugin, and the agent's events are handled only between OnEnable and
 * OnDisable. When item data arrives, the prices, products and shared CachedIABInventory list are
 * filled, and every registered IAB_PriceHandler refreshes its label. PurchaseItem sends a
 * generated payload that the completion handler must match. Other code learns the outcome only
 * through the static purchase flags. Owned items are saved as PlayerPrefs keys, which
 * CheckPurchase and boughtOneThing read back.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;

public class IAB_Manager : MonoBehaviour
{
	/// <summary>
	/// Assigned by the first Awake; any later copy finds it set and destroys its own game object.
	/// </summary>
	public static IAB_Manager Instance;
	
	/// <summary>
	/// Every message is first written with a "Billing: " prefix whatever its level; the second
	/// write is filtered and passes gameObject as context. The filter compares Unity's LogType
	/// values numerically, so a message is dropped when its value is above MinLogLevel.
	/// </summary>
	protected void DebugLog(string Message, LogType MessageLogType = LogType.Log)
	{	
		Debug.Log("Billing: " + Message);
		if (MessageLogType > MinLogLevel) return;
		
		switch (MessageLogType)
		{
		case LogType.Log:
			Debug.Log(Message, gameObject);
			break;
			
		case LogType.Warning:
			Debug.LogWarning(Message, gameObject);
            break;
			
		case LogType.Error:
		case LogType.Assert:
		case LogType.Exception:
			Debug.LogError(Message, gameObject);
			break;
		}	
	}
	
	/// <summary>
	/// Start resizes prices and products to ItemDetailsList.Count, and OnItemDataReady fills them
	/// index for index. prices[i] is 0 when the store returned no info for that product.
	/// </summary>
	public float[] prices;
    public string[] products; 
    public string PublicKey;
    
    /// <summary>
    /// Its order fixes the indices used in prices and products, and in the product array given to
    /// the plugin.
    /// </summary>
    public List<ItemDetails> ItemDetailsList = new List<ItemDetails>();
    
    public LogType MinLogLevel = LogType.Log;
    
    /// <summary>
    /// Set only after at least one item's store info has been cached; PurchaseItem refuses to start
    /// a purchase until then.
    /// </summary>
    private bool ItemDataReady;
    private bool BillingSupported;
    private bool SubscriptionSupported;
    
    /// <summary>
    /// UpdateIABPrices asks each handler here to refresh its label, so a label not added to this
    /// list keeps its old text.
    /// </summary>
    public List<IAB_PriceHandler> PriceHandlers = new List<IAB_PriceHandler>();

    /// <summary>
    /// Non-empty while a purchase awaits its outcome. It is compared with the receipt payload, and
    /// cleared on completion, failure, refusal by Google and a failed receipt post. A user cancel
    /// keeps it and sets reUsePayloadOneTime instead.
    /// </summary>
    private string ActiveDeveloperPayload;
	
	public static bool		_purchase_complete_flag						= false;		// set to YES when a purchase has completed succesfuly. Then set back to no ... main menu will have to handle stuff.
	public static bool		_purchase_pending_flag						= false;		// set to YES when a purchase has been started. THEN set back to no when this flag has been retrieved in the menu code... a bit lame. ;)  
	/// <summary>
	/// Empty means no failure; any other text is the message to show for the last purchase attempt.
	/// </summary>
	public static string	_purchase_failed_flag						= string.Empty;	// set to something when a purchase has failed... when done... set back to NO

	public static bool _billerNoError 			        = false;
	/// <summary>
	/// Start sets both flags right after calling Initialize, before OnBillingSupported has reported
	/// anything.
	/// </summary>
	public static bool _billerInitialised		        = false;
	
	public static bool _restoringTransactions     		= false;
	
	/// <summary>
	/// Starts true, so the first boughtOneThing call reads PlayerPrefs instead of the in-memory
	/// value.
	/// </summary>
	private static bool _bought_item_cache_dirty        = true;
	private static bool _bought_item_cache		        = false;
	
	/// <summary>
	/// Use All Billing Codes in case ALL outcomes were tracked.
	/// Use Billing Reponses in case we only care about outcomes from the Google SDK itself. 
	/// </summary>
	public enum BillingCodes
	{
		OK = 0,        				//Success
		CANCELED = 1,  				//Transaction was canceled by the user
		NOT_SUPPORTED = 2,           //The requested product is not supported for purchase
		UNAVAILABLE = 3,
		DEVELOPER_ERROR = 4,         //Invalid arguments provided to the API 
		ERROR = 5,                   //Fatal error
		ALREADY_OWNED = 6,           //Failure to purchase since item is already owned
		NOT_OWNED = 7				 //Failure to consume since item is not owned
	}
	
	public enum BillingReponses
	{
		BILLING_RESPONSE_RESULT_OK = 0,        					//Success
		BILLING_RESPONSE_RESULT_USER_CANCELED = 1,  				//Transaction was canceled by the user
		BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE = 2,
		BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE = 3,
		BILLING_RESPONSE_RESULT_DEVELOPER_ERROR = 4,         		//Invalid arguments provided to the API 
		BILLING_RESPONSE_RESULT_ERROR = 5,                   		//Fatal error
		BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED = 6,           //Failure to purchase since item is already owned
		BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED = 7					//Failure to consume since item is not owned
	}
	

    /// <summary>
    /// Set by OnPurchaseCancelled. The next PurchaseItem call then skips the in-progress check,
    /// sends the previous payload again, and resets the flag so only one call reuses it.
    /// </summary>
    private static bool reUsePayloadOneTime = false;
	
	
	// **************
	// **  Unity  **
	// **************

   		void Awake()
	{
		// This will be top level, 
		if (IAB_Manager.Instance)
		{
			Destroy(gameObject);
			return;
		}
		else
		{	
			Instance = this;
		}
		// The object survives scene loads, so its event subscriptions and payload state last
		// across scenes.
		DontDestroyOnLoad(this);
		
		GoogleIAB.Instance();	// esnure this has been activated
	}


	void Start()
	{
        // The IDs are copied in list order; OnItemDataReady later asks the plugin for item info by
        // these same IDs.
        string[] product_strings = new string[ItemDetailsList.Count];
        for (int i = 0; i < ItemDetailsList.Count; i++)
        {
            product_strings[i] = ItemDetailsList[i].ProductID;
        }

        prices = new float[ItemDetailsList.Count];
        products = new string[ItemDetailsList.Count];

		// now call the init function and everything should come good. 
		GoogleIAB.Instance().Initialize(PublicKey, new string[0], product_strings, new string[0], string.Empty);
		_billerInitialised = true;
		_billerNoError = true;

	}
	
	public void UpdateIABPrices()
	{
		foreach (IAB_PriceHandler PriceHandler in PriceHandlers)
		{
			PriceHandler.UpdateIABPrices();
		}
	}

    void OnEnable()
    {
        GoogleIABAgent.OnBillingSupported += OnBillingSupported;
        GoogleIABAgent.OnSubscriptionSupported += OnSubscriptionSupported;
        GoogleIABAgent.OnItemDataReady += OnItemDataReady;
        GoogleIABAgent.OnItemDataFailed += OnItemDataFailed;
        GoogleIABAgent.OnOwnedItemReported += OnOwnedItemReported;
        GoogleIABAgent.OnPurchaseCompleted += OnPurchaseCompleted;
        GoogleIABAgent.OnPurchaseFailed += OnPurchaseFailed;
        GoogleIABAgent.OnPurchaseCancelled += OnPurchaseCancelled;
        GoogleIABAgent.OnItemAlreadyOwned += OnItemAlreadyOwned;
        GoogleIABAgent.OnPurchaseCancelledByGoogle += OnPurchaseCancelledByGoogle;
        GoogleIABAgent.OnItemConsumed += OnItemConsumed;
        GoogleIABAgent.OnItemFailedToConsume += OnItemFailedToConsume;
        GoogleIABAgent.OnReceiptPosted += OnReceiptPosted;
        GoogleIABAgent.OnFailedToPostReceipt += OnFailedToPostReceipt;
    }

    void OnDisable()
    {
        GoogleIABAgent.OnBillingSupported -= OnBillingSupported;
        GoogleIABAgent.OnSubscriptionSupported -= OnSubscriptionSupported;
        GoogleIABAgent.OnItemDataReady -= OnItemDataReady;
        GoogleIABAgent.OnItemDataFailed -= OnItemDataFailed;
        GoogleIABAgent.OnOwnedItemReported -= OnOwnedItemReported;
        GoogleIABAgent.OnPurchaseCompleted -= OnPurchaseCompleted;
        GoogleIABAgent.OnPurchaseFailed -= OnPurchaseFailed;
        GoogleIABAgent.OnPurchaseCancelled -= OnPurchaseCancelled;
        GoogleIABAgent.OnItemAlreadyOwned -= OnItemAlreadyOwned;
        GoogleIABAgent.OnPurchaseCancelledByGoogle -= OnPurchaseCancelledByGoogle;
        GoogleIABAgent.OnItemConsumed -= OnItemConsumed;
        GoogleIABAgent.OnItemFailedToConsume -= OnItemFailedToConsume;
        GoogleIABAgent.OnReceiptPosted -= OnReceiptPosted;
        GoogleIABAgent.OnFailedToPostReceipt -= OnFailedToPostReceipt;
    }

    public void PurchaseItem(string ProductID)
    {
        // The flags are reset before any checks, so the UI never sees a stale failure. An early
        // return still leaves pending set, with a failure message beside it.
        _purchase_pending_flag = true;        
        // from the recieve code          
        _purchase_failed_flag = string.Empty;       
		_purchase_complete_flag = false;
        
        // Item data arrives only after a successful store query, so a missing query result is
        // reported as a connection problem.
        if (!ItemDataReady)
        {
            _purchase_failed_flag = "Purchase Error! You need an active internet connection to purchase items!";
            return;
        }
        
        // A non-empty payload means an earlier purchase has had no outcome yet.
        if (!reUsePayloadOneTime)
        {
            if (!string.IsNullOrEmpty(ActiveDeveloperPayload))
            {
                _purchase_failed_flag = "Purchase Error! You cannot start a new purchase while already in an active purchase!";
                return;
            }
        }

		if (!reUsePayloadOneTime)
		{
        	ActiveDeveloperPayload = GenerateUniqueID();
		}
		reUsePayloadOneTime = false;
        
        // Every product is bought as NonConsumable; OnItemConsumed does nothing.
        GoogleIAB.Instance().Purchase(ProductID, GoogleIAB.PurchaseType.NonConsumable, ActiveDeveloperPayload);
    }
    
    /// <summary>
    /// Four random bytes are read as a signed int, so the value can be negative and its text can
    /// start with a minus sign.
    /// </summary>
    private static int SecureRandomInt()
    {
        byte[] buffer = new byte[4];
        new RNGCryptoServiceProvider().GetBytes(buffer);
        return BitConverter.ToInt32(buffer, 0);
    }
    
    /// <summary>
    /// Creates a random per-install ID once and saves it under "DeviceID". Each call then
    /// MD5-hashes the text of the current timestamp, a fresh random int and that device ID, and
    /// appends the device ID to the 32 lowercase hex digits. For example, a device ID of "-12345"
    /// gives 32 hex characters followed by "-12345". The timestamp's text comes from
    /// double.ToString, so it follows the current culture.
    /// </summary>
    public string GenerateUniqueID()
    {
        if (!PlayerPrefs.HasKey("DeviceID"))
        {
            PlayerPrefs.SetString("DeviceID", SecureRandomInt().ToString());
            PlayerPrefs.Save();
        }
        
        DateTime epochStart = new System.DateTime(1970, 1, 1, 1, 0, 0, System.DateTimeKind.Utc);
        double timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;
        int randomID = SecureRandomInt();
        string deviceID = PlayerPrefs.GetString("DeviceID", String.Empty);
        
        byte[] bytes = System.Text.Encoding.ASCII.GetBytes(timestamp.ToString() + randomID.ToString() + deviceID);
        byte[] hashBytes = MD5.Create().ComputeHash(bytes);
        string hashedValue = System.BitConverter.ToString(hashBytes).Replace("-", String.Empty).ToLower() + deviceID;
        
        return hashedValue;
    }
    
    /// <summary>
    /// A linear search over the shared inventory. The requested ID is lowercased before IsProductID
    /// is called, the first match is returned, and null is returned when nothing matches. A null
    /// ProductID throws at ToLower.
    /// </summary>
    private CachedIABInventory GetItemByProductID(string ProductID)
    {
        foreach (CachedIABInventory InventoryItem in CachedIABInventory.IABInventory)
        {
            if (InventoryItem.IsProductID(ProductID.ToLower()))
            {
                return InventoryItem;
            }
        }
        return null;
    }

    #region "Receiver Functions"

    private void OnBillingSupported(bool IsSupported, string ResponseCodeString)
    {
        BillingSupported = IsSupported;

		// Enum.Parse accepts a member name or a numeric string. "0" gives
		// BILLING_RESPONSE_RESULT_OK, "9" parses but matches no case, and text that is neither
		// throws.
		BillingReponses EnumValue = (BillingReponses)Enum.Parse(typeof(BillingReponses), ResponseCodeString);

		switch (EnumValue)
		{
		// Only success changes any state; every other code just stores IsSupported above.
		case BillingReponses.BILLING_RESPONSE_RESULT_OK:		// 0
			_billerInitialised = true;
			_billerNoError = true;
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_USER_CANCELED:		// 1	 
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE:		// 2
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE:		// 3
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_DEVELOPER_ERROR:			// 4
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_ERROR:					// 5
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED:		// 6
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED:			// 7
			break;
		}
    }

    private void OnSubscriptionSupported(bool IsSupported, string ResponseCodeString)
    {
        // Only the flag is stored; every response case below is empty.
        SubscriptionSupported = IsSupported;

		BillingReponses EnumValue = (BillingReponses)Enum.Parse(typeof(BillingReponses), ResponseCodeString);
		switch (EnumValue)
		{
		case BillingReponses.BILLING_RESPONSE_RESULT_OK:		// 0
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_USER_CANCELED:		// 1
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE:		// 2
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE:		// 3
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_DEVELOPER_ERROR:			// 4
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_ERROR:					// 5
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED:		// 6
			break;
			
		case BillingReponses.BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED:			// 7
				// Do Nothing 
			break;
		}
    }
    
    /// <summary>
    /// Rebuilds the shared inventory from scratch on each call. It relies on Start having sized
    /// prices and products to ItemDetailsList.Count.
    /// </summary>
    private void OnItemDataReady()
    {
        DebugLog("OnItemDataReady - Start!", LogType.Log);
        
        if (CachedIABInventory.IABInventory != null)
        {
            CachedIABInventory.IABInventory.Clear();
        }
        else
        {
            CachedIABInventory.IABInventory = new List<CachedIABInventory>();
        }
			
		// look at the IAP items in the engine
        for (int i = 0; i < ItemDetailsList.Count; i++)
        {
            DebugLog("Item" + i + " of " + ItemDetailsList.Count, LogType.Log);
            DebugLog("TYPE (" + ItemDetailsList[i] + ") ID (" + ItemDetailsList[i].ProductID + ")", LogType.Log);
            
            GoogleIABItem TheItem = GoogleIAB.Instance().GetItemInfo(ItemDetailsList[i].ProductID);
            
          	// A product with no store info gets price 0 and no inventory entry. With three items
          	// and the second missing, prices becomes {p0, 0, p2} and the inventory holds two
          	// entries.
          	prices[i] = TheItem != null ? TheItem.price : 0f;                              
			products[i] = ItemDetailsList[i].ProductID;          
            
            if (TheItem != null)
            {
                CachedIABInventory.IABInventory.Add(new CachedIABInventory(ItemDetailsList[i].ProductID, ItemDetailsList[i].CoinAmount, TheItem.formattedPrice));
            }
            else
            {
                DebugLog("TheItem is null (" + i + ")", LogType.Log);
            }
        }
        
        // If every lookup failed, purchases stay blocked and the price labels keep their old text.
        if (CachedIABInventory.IABInventory.Count > 0)
        {
            ItemDataReady = true;
            UpdateIABPrices();
            
            DebugLog("Updated prices...", LogType.Log);
        }
        
        DebugLog("OnItemDataReady - Finished", LogType.Log);

			// check the settings arr
		for( int i = 0; i < ItemDetailsList.Count; i++ )
		{
			DebugLog("prices: " + prices[ i ], LogType.Log);
		}
    }
    
    /// <summary>
    /// Entries left by an earlier successful OnItemDataReady are kept, so purchases and labels can
    /// still use them after a later failure.
    /// </summary>
    private void OnItemDataFailed(string Error)
    {
        if (CachedIABInventory.IABInventory.Count > 0)
        {
            ItemDataReady = true;
            UpdateIABPrices();
        }
    }
    
    private void OnOwnedItemReported(string ProductID)
    {
        DebugLog("Owned item reported " + ProductID, LogType.Log);
        
		// With the dirty flag set, the next boughtOneThing call re-reads "bought_one_thing", which
		// is saved as 1 just below.
		_bought_item_cache_dirty = true;
		_bought_item_cache = true;

		// set the flag on a succesful get of past purchase data.... ie. can now work out boug anything or not.... 
		PlayerPrefs.SetInt("bought_one_thing", 1);
		
		// mark this item as bought too.
		PlayerPrefs.SetInt("bought_" + ProductID, 1);
		PlayerPrefs.Save();
	}


    /// <summary>
    /// When the dirty flag is set, the answer comes from the saved "bought_one_thing" key and the
    /// flag is cleared; otherwise the static cache value is returned.
    /// </summary>
    public static bool boughtOneThing()
	{
		bool		bought_something = _bought_item_cache;

		if (_bought_item_cache_dirty == true)
		{
			_bought_item_cache_dirty = false;
			
			if (PlayerPrefs.GetInt("bought_one_thing", 0) > 0)
			{
				bought_something = true;
			}
			else
			{
				bought_something = false;
			}
			
		}

		return bought_something;
	}
	
    public static bool CheckPurchase(string inString)
    {
        // Only a stored value of exactly 1 counts. The key uses the ID as reported by the store,
        // and PlayerPrefs keys are case-sensitive.
        if (PlayerPrefs.GetInt("bought_" + inString, 0) == 1)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// A receipt counts only if its payload matches the active one and its sku is in the cached
    /// inventory; only then is the complete flag set. Analytics are logged only when the sku is in
    /// products, the store price equals one of the cached prices, and the currency is non-empty.
    /// </summary>
    private void OnPurchaseCompleted(GoogleIABReceipt Receipt)
    {
        if (Receipt.developerPayload == ActiveDeveloperPayload)
        {
            DebugLog("ProductID: " + Receipt.sku, LogType.Log);
            DebugLog("PurchaseTime: " + Receipt.purchaseTime.ToString(), LogType.Log);
            DebugLog("Order ID: " + Receipt.orderId, LogType.Log);
            DebugLog("Purchase Token: " + Receipt.purchaseToken, LogType.Log);
            DebugLog("Purchase State: " + Receipt.purchaseState, LogType.Log);
            DebugLog("Package Name: " + Receipt.packageName, LogType.Log);
            DebugLog("JSON Data: " + Receipt.originalJson, LogType.Log);
            DebugLog("Developer Payload: " + Receipt.developerPayload, LogType.Log);
            DebugLog("Data: " + Receipt.data, LogType.Log);
            
            CachedIABInventory item = GetItemByProductID(Receipt.sku);
            
            if (item != null)
            {
				_purchase_complete_flag = true;

				if(Array.IndexOf(products, Receipt.sku) >= 0) {
					GoogleIABItem product_info = GoogleIAB.Instance().GetItemInfo(Receipt.sku);
					string currenty;
					// A "$" currency symbol is logged as "USD"; any other value is passed through
					// as given.
					if(product_info.currency == "$") {
						currenty = "USD";
					} else {
						currenty = product_info.currency;
					}
					// Array.IndexOf compares floats exactly, so the store price must equal a
					// cached value bit for bit.
					if(Array.IndexOf(prices, product_info.price) >= 0 && currenty.Length > 0) {						
						FB.AppEvents.LogPurchase(product_info.price, currenty);
						Debug.Log("LogPurchase: product_info.price: " + product_info.price + ", product_info.currency: " + currenty + " (" + currenty.Length + ") Receipt.sku: " + Receipt.sku);
						
						var eventParams = new Dictionary<string, object>(); 
						// The parameter key joins the sku, the currency's length and the currency.
						// For example, sku coins_100 priced in USD gives "coins_100_3_USD".
						eventParams[(Receipt.sku + "_" + currenty.Length + "_" + currenty)] = product_info.price; 
						FB.AppEvents.LogEvent("porduct_purchased", valueToSum: null, parameters: eventParams);  
					}	
				}
            }
            else
            {
                _purchase_failed_flag = "Purchase Error! You tried to purchase an invalid item! This item may have been removed, check if this app has updates avilable.";
            }
            
            
        }
        else
        {
            _purchase_failed_flag = "Purchase Error! Receipt payload did not match original sent with purchase! This error has been logged to us!";
        }
        
        // Cleared on every path, so PurchaseItem can start the next purchase whatever the outcome.
        ActiveDeveloperPayload = string.Empty;
    }
    
    private void OnPurchaseFailed(string ProductID, string Error)
    {
        // A failure ends the purchase, so the payload is dropped and a new one is generated next
        // time.
        ActiveDeveloperPayload = string.Empty;
		
        _purchase_failed_flag = "Purchase Failed! " + Error;
	}
    
    private void OnPurchaseCancelled(string ProductID)
    {
		// The payload is kept. With this flag set, the next PurchaseItem call sends it again
		// instead of being blocked by the in-progress check.
		reUsePayloadOneTime = true;
        _purchase_failed_flag = "Purchase Failed! You cancelled the in-app purchase!";
    }
    
    /// <summary>
    /// While a purchase is in flight, "already owned" counts as success: ownership is saved and the
    /// complete flag set, and the payload is left in place.
    /// </summary>
    private void OnItemAlreadyOwned(string ProductID)
    {
		// developerPayload is empty when returning from cancel payment (couldnt get ActiveDeveloperPayload payload here)
        if (ActiveDeveloperPayload != String.Empty)
        {
            OnOwnedItemReported(ProductID);
            
            _purchase_complete_flag = true;
        }
        else
        {
        	ActiveDeveloperPayload = string.Empty;
            _purchase_failed_flag = "Purchase Error! You already own this item. Please restart the app if you continue to encounter issues!";
        }
    }
    
    private void OnPurchaseCancelledByGoogle(string ProductID)
    {
		
        ActiveDeveloperPayload = string.Empty;
        _purchase_failed_flag = "Purchase Failed! Purchase refused by Google! This may be due to credit card validation failure, please try again.";
    }
    
    private void OnItemConsumed(string ProductID)
    {
    }
    
    /// <summary>
    /// The payload is not cleared here, so the in-progress check keeps blocking new purchases.
    /// </summary>
    private void OnItemFailedToConsume(string ProductID)
    {
        _purchase_failed_flag = "Purchase Error! Something went wrong and we couldn't complete the purchase! This error has been logged to us!";
    }
    
    /// <summary>
    /// Only logs the server's response; no flag or payload changes.
    /// </summary>
    private void OnReceiptPosted(string ResponseCode)
    {
        DebugLog("Receipt posted! Server said: " + ResponseCode, LogType.Log);
    }
    
    private void OnFailedToPostReceipt(string Error)
    {
        // The purchase ends here, so the payload is dropped and a message is set.
        ActiveDeveloperPayload = string.Empty;
        _purchase_failed_flag = "Purchase Error! Failed to send validation receipt to our server!";
    }
    
    #endregion
}

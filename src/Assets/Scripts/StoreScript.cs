/*
 * Wraps the Google in-app billing plugin for the screen that adds it. It initializes billing and
 * subscribes to the plugin's static events in OnEnable, and removes those handlers in OnDisable.
 * Plugin callbacks are turned into three events for the owning screen: purchase succeeded, consume
 * succeeded, and failure. At start it queries the inventory for unlock_all. If that product is
 * found among the purchases, it writes the unlock flags to PlayerPrefs and raises both success
 * events.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public  class StoreScript : MonoBehaviour
{
	
	/// <summary>
	/// Product IDs that the inventory handler acts on; only the key is checked, and only unlock_all
	/// is added.
	/// </summary>
	private Hashtable table;
	private bool showUnlockAllButton = false;
	private bool enableGUI = true;
	
	public event Action<string> SuccessfullPurchase_Event;
	public event Action<string> SuccessfullConsume_Event;
	public event Action ProductFailure_Event;
	
	/// <summary>
	/// OnEnable runs before Start, so the handlers are attached before the inventory query is sent.
	/// </summary>
	void OnEnable()
	{ 
		GoogleIAB.init( AdNetworkID_Android.INAPP_ID);
		
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void Start()
	{
		table = new Hashtable();
		table.Add(AdNetworkID_Android.PACKAGE_NAME+".unlock_all", -1);
		string[] productsToQuery = new string[]{ AdNetworkID_Android.PACKAGE_NAME+".unlock_all"};
		GoogleIAB.queryInventory(productsToQuery);
	}
	
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	#region GoogleIABManager event handlers
	
	void billingSupportedEvent()
	{
		Debug.Log( " *** billingSupportedEvent" );
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( " *** billingNotSupportedEvent  " + error );
	}
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "  ***  queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject(purchases);
		Prime31.Utils.logObject(skus);
		
		// Only an owned unlock_all purchase leads to action. Both events are raised, so a listener
		// subscribed to both receives the ID twice.
		for (int i = 0; i < purchases.Count; i++) {
			if (table.Contains(purchases[i].productId)) {
				if(purchases[i].productId == AdNetworkID_Android.PACKAGE_NAME+".unlock_all") {
					UnlockAll ();
					if(SuccessfullPurchase_Event != null)
					    SuccessfullPurchase_Event(purchases[i].productId);
					if(SuccessfullConsume_Event != null)
						SuccessfullConsume_Event(purchases[i].productId);
				}
			}
		}
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( " *** queryInventoryFailedEvent  " + error );
	}
	
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( " *** purchaseCompleteAwaitingVerificationEvent. purchaseData  " + purchaseData + ", signature  " + signature );
	}
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( " ***---- purchaseSucceededEvent  " + purchase );
		// The event is raised only when something is subscribed.
		if(SuccessfullPurchase_Event != null)
			SuccessfullPurchase_Event(purchase.productId);
	}
	
	/// <summary>
	/// The failure event carries no error text; the text is only logged.
	/// </summary>
	void purchaseFailedEvent( string error )
	{ ProductFailure_Event();
		Debug.Log( " *** purchaseFailedEvent  " + error );
	}
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( " ***----- consumePurchaseSucceededEvent  " + purchase );
		Debug.Log("Consume Done for "+purchase.productId);
		if(SuccessfullConsume_Event != null)
			SuccessfullConsume_Event(purchase.productId);
	}
	
	void consumePurchaseFailedEvent(string error)
	{
		Debug.Log( " *** consumePurchaseFailedEvent  " + error );
	}
	
	/// <summary>
	/// Consuming lets a consumable product be bought again, and success comes back through
	/// consumePurchaseSucceededEvent.
	/// </summary>
	public void consumeProduct(string sku)
	{
		Debug.Log("Consuming for "+sku);
		GoogleIAB.consumeProduct(sku);
	}
	
	public void PurchaseProduct(string sku)
	{
		Debug.Log("Requesting for "+sku);
		GoogleIAB.purchaseProduct(sku);
	}
	public void RestoreProduct()
	{
	}	
	/// <summary>
	/// Marks horses 1 to 4 and an unlock_all flag, then writes the prefs to disk at once.
	/// </summary>
	private void UnlockAll()
	{
		for(int i=1;i<=4;i++)
		{
			PlayerPrefs.SetInt("Horse"+i, 1);	
		}
		PlayerPrefs.SetInt("unlock_all",1);
		PlayerPrefs.Save();
		
	}
	
	/// <summary>
	/// True on mobile data or a local network, and false when unreachable.
	/// </summary>
	public bool isInternetConnected()
	{
		return (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
	}
	#endregion
}

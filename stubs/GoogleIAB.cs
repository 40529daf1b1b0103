// Stand-in for Prime31's Google Play billing plug-in: a small ledger of owned products that answers unpaid.
// Only a test's own call to testPurchase records a product as paid for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;

	public override string ToString()
	{
		return "GooglePurchase " + productId;
	}
}

public class GoogleSkuInfo
{
	public string productId;

	public override string ToString()
	{
		return "GoogleSkuInfo " + productId;
	}
}

public static class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public static class GoogleIAB
{
	private static List<string> owned = new List<string>();

	/// <summary>
	/// This stub's init only logs. It raises neither billingSupportedEvent nor
	/// billingNotSupportedEvent, though the real plug-in answers init with one of them.
	/// </summary>
	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB: init");
	}

	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = skus.Where(owned.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList();
		List<GoogleSkuInfo> infos = skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList();
		if(GoogleIABManager.queryInventorySucceededEvent != null)
			GoogleIABManager.queryInventorySucceededEvent(purchases, infos);
	}

	public static void purchaseProduct(string sku)
	{
		if(GoogleIABManager.purchaseFailedEvent != null)
			GoogleIABManager.purchaseFailedEvent("not paid for: " + sku);
	}

	public static void consumeProduct(string sku)
	{
		if(!owned.Remove(sku))
		{
			if(GoogleIABManager.consumePurchaseFailedEvent != null)
				GoogleIABManager.consumePurchaseFailedEvent("not owned: " + sku);
		}
		else if(GoogleIABManager.consumePurchaseSucceededEvent != null)
			GoogleIABManager.consumePurchaseSucceededEvent(new GooglePurchase { productId = sku });
	}

	// for tests only: the product is paid for
	public static void testPurchase(string sku)
	{
		owned.Add(sku);
		if(GoogleIABManager.purchaseSucceededEvent != null)
			GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = sku });
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			Debug.Log(items == null ? obj : string.Join(", ", items.Cast<object>()));
		}
	}
}

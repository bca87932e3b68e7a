// Stand-in for the Google Play billing plugin (GoogleIAB), a billing service that is not rebuilt
// here; written from its calls in src/, not from the plugin's code. It answers unpaid: a purchase
// fails and the inventory holds nothing. Only a test's own call, TestPaid = true, makes purchases
// succeed; the start never touches it. Answers come on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public override string ToString() { return "purchase " + productId; }
}

public class GoogleSkuInfo
{
	public string productId;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void Inventory(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus); }
	internal static void PurchaseSucceeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
	internal static void PurchaseFailed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
	internal static void ConsumeSucceeded(GooglePurchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
	internal static void ConsumeFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }
}

public static class GoogleIAB
{
	static bool paid;
	static readonly HashSet<string> owned = new HashSet<string>();

	/// <summary>For tests only: purchases succeed while it is set; clearing it forgets what was bought.</summary>
	public static bool TestPaid
	{
		get { return paid; }
		set { paid = value; if (!value) owned.Clear(); }
	}

	public static void init(string publicKey)
	{
		Engine.Log("billing: init with key " + publicKey);
		Engine.Later(GoogleIABManager.BillingSupported);
	}

	public static void queryInventory(string[] skus)
	{
		Engine.Log("billing: query inventory " + string.Join(", ", skus));
		List<GooglePurchase> purchases = skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList();
		Engine.Later(() => GoogleIABManager.Inventory(purchases, skus.Select(s => new GoogleSkuInfo { productId = s }).ToList()));
	}

	public static void purchaseProduct(string sku)
	{
		Engine.Log("billing: purchase " + sku);
		if (!paid) { Engine.Later(() => GoogleIABManager.PurchaseFailed("unpaid: " + sku + " was not bought")); return; }
		owned.Add(sku);
		Engine.Later(() => GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku }));
	}

	public static void consumeProduct(string sku)
	{
		Engine.Log("billing: consume " + sku);
		if (owned.Remove(sku)) Engine.Later(() => GoogleIABManager.ConsumeSucceeded(new GooglePurchase { productId = sku }));
		else Engine.Later(() => GoogleIABManager.ConsumeFailed(sku + " is not owned"));
	}
}

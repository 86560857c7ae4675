// Stand-in for Prime31's Google In-App Billing plugin (GoogleIAB, GoogleIABManager events, GooglePurchase, GoogleSkuInfo).
// Prices come from the world file's store catalogue. Every purchase is answered UNPAID (purchaseFailedEvent);
// only a test's own call, GoogleIAB.TestPurchaseSucceeds, makes one succeed. Answers come on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void RemoveListeners ()	// a new world: the old game's listeners go
	{
		billingSupportedEvent = null; billingNotSupportedEvent = null; purchaseSucceededEvent = null; purchaseFailedEvent = null;
		queryInventorySucceededEvent = null; queryInventoryFailedEvent = null; consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
	}

	internal static void BillingSupported (string error)
	{
		EngineHost.Post (() => {
			if (error == null) { if (billingSupportedEvent != null) billingSupportedEvent (); }
			else if (billingNotSupportedEvent != null) billingNotSupportedEvent (error);
		});
	}
	internal static void PurchaseSucceeded (GooglePurchase p) { EngineHost.Post (() => { if (purchaseSucceededEvent != null) purchaseSucceededEvent (p); }); }
	internal static void PurchaseFailed (string error, int response) { EngineHost.Post (() => { if (purchaseFailedEvent != null) purchaseFailedEvent (error, response); }); }
	internal static void InventorySucceeded (List<GooglePurchase> p, List<GoogleSkuInfo> s) { EngineHost.Post (() => { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent (p, s); }); }
	internal static void InventoryFailed (string error) { EngineHost.Post (() => { if (queryInventoryFailedEvent != null) queryInventoryFailedEvent (error); }); }
	internal static void ConsumeSucceeded (GooglePurchase p) { EngineHost.Post (() => { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent (p); }); }
	internal static void ConsumeFailed (string error) { EngineHost.Post (() => { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent (error); }); }
}

public class GoogleIAB
{
	static List<StoreProduct> catalogue = StandInWorld.Current.Store.Products;
	static readonly List<GooglePurchase> owned = new List<GooglePurchase> ();	// bought and not yet consumed
	static bool ready;

	internal static void UseCatalogue (List<StoreProduct> products)
	{
		catalogue = products;
		owned.Clear ();
		GoogleIABManager.RemoveListeners ();
	}

	public static void init (string publicKey)
	{
		Debug.Log ("GoogleIAB.init key=" + publicKey);
		ready = !string.IsNullOrEmpty (publicKey);
		GoogleIABManager.BillingSupported (ready ? null : "Billing setup failed: no public key");
	}

	public static void queryInventory (string[] skus)
	{
		Debug.Log ("GoogleIAB.queryInventory " + string.Join (",", skus));
		if (!ready) {
			GoogleIABManager.InventoryFailed ("Billing is not set up (call init first)");
			return;
		}
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo> ();
		foreach (string sku in skus) {
			StoreProduct p = catalogue.Find (x => x.ProductId == sku);
			if (p != null && !infos.Exists (i => i.productId == sku)) infos.Add (new GoogleSkuInfo { productId = p.ProductId, price = p.Price });
		}
		List<GooglePurchase> purchases = owned.FindAll (o => Array.IndexOf (skus, o.productId) >= 0);
		GoogleIABManager.InventorySucceeded (purchases, infos);
	}

	public static void purchaseProduct (string sku)
	{
		Debug.Log ("GoogleIAB.purchaseProduct " + sku + ": not paid");
		if (catalogue.Find (x => x.ProductId == sku) == null)
			GoogleIABManager.PurchaseFailed ("Unable to buy item " + sku + " (response: 4:Item Unavailable)", 4);
		else
			GoogleIABManager.PurchaseFailed ("Unable to buy item " + sku + ": not paid (response: 1:User canceled)", 1);
	}

	/// TEST-ONLY: not part of Prime31 and never called by the game. A test calls it to stand for a paid purchase of sku:
	/// the purchase is owned and purchaseSucceededEvent is raised on the next frame.
	public static void TestPurchaseSucceeds (string sku)
	{
		Debug.Log ("GoogleIAB.TestPurchaseSucceeds " + sku + " (test-only paid purchase)");
		GooglePurchase p = new GooglePurchase { productId = sku };
		owned.Add (p);
		GoogleIABManager.PurchaseSucceeded (p);
	}

	public static void consumeProduct (string sku)
	{
		Debug.Log ("GoogleIAB.consumeProduct " + sku);
		GooglePurchase p = owned.Find (o => o.productId == sku);
		if (p == null) {
			GoogleIABManager.ConsumeFailed ("Item not owned: " + sku);
			return;
		}
		owned.Remove (p);
		GoogleIABManager.ConsumeSucceeded (p);
	}
}

// Stand-in for the Google Play billing plug-in (not the real service): it answers unpaid. The
// inventory holds no purchase and a purchase fails, unless a test's own call to
// testMarkPurchased has marked the product bought. Answers arrive on a later frame.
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
	public override string ToString() { return "sku " + productId; }
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	internal static void Succeeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
	internal static void Failed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
	internal static void Inventory(List<GooglePurchase> p, List<GoogleSkuInfo> s) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(p, s); }

	internal static void Reset()
	{
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
	}
}

public static class GoogleIAB
{
	static readonly HashSet<string> purchased = new HashSet<string>();

	/// <summary>For tests only: the product counts as bought from now on.</summary>
	internal static void testMarkPurchased(string productId) { purchased.Add(productId); }

	public static void init(string publicKey) { Engine.Print("billing: init"); }

	public static void queryInventory(string[] skus)
	{
		Engine.Print("billing: query inventory " + string.Join(",", skus));
		List<GooglePurchase> owned = skus.Where(purchased.Contains).Select(s => new GooglePurchase { productId = s }).ToList();
		List<GoogleSkuInfo> infos = skus.Select(s => new GoogleSkuInfo { productId = s }).ToList();
		PluginManager.Later(() => GoogleIABManager.Inventory(owned, infos));
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		Engine.Print("billing: purchase " + sku);
		if (purchased.Contains(sku)) PluginManager.Later(() => GoogleIABManager.Succeeded(new GooglePurchase { productId = sku }));
		else PluginManager.Later(() => GoogleIABManager.Failed("billing: purchase of " + sku + " not paid"));
	}

	internal static void Reset()
	{
		purchased.Clear();
		GoogleIABManager.Reset();
	}
}

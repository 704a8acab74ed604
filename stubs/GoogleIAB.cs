// Stand-in for the Google Play billing plug-in (namespace Prime31): no store is reached and nothing is paid.
// It answers on the next frame.
// A purchase always fails as unpaid; the inventory holds only the products in owned, which nothing in the game
// or the start fills: only a test's own call may.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo { }

	public static class GoogleIAB
	{
		public static List<string> owned = new List<string>();

		public static void init(string publicKey) { }

		public static void purchaseProduct(string sku, string developerPayload)
		{
			Engine.nextFrame.Add(() => GoogleIABManager.failPurchase("unpaid: " + sku));
		}

		public static void queryInventory(string[] skus)
		{
			List<GooglePurchase> purchases = new List<GooglePurchase>();
			foreach (string sku in skus)
				if (owned.Contains(sku))
					purchases.Add(new GooglePurchase { productId = sku });
			Engine.nextFrame.Add(() => GoogleIABManager.inventory(purchases));
		}
	}

	public static class GoogleIABManager
	{
#pragma warning disable CS0067 // raised only by a paid store
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
#pragma warning restore CS0067
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

		internal static void failPurchase(string error)
		{
			Debug.Log("purchase failed: " + error);
			if (purchaseFailedEvent != null)
				purchaseFailedEvent(error, 1);
		}

		internal static void inventory(List<GooglePurchase> purchases)
		{
			if (queryInventorySucceededEvent != null)
				queryInventorySucceededEvent(purchases, new List<GoogleSkuInfo>());
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			List<GooglePurchase> purchases = obj as List<GooglePurchase>;
			if (purchases != null)
				foreach (GooglePurchase p in purchases)
					Debug.Log("owned: " + p.productId);
		}
	}
}

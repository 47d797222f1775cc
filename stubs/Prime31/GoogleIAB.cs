// A plain stand-in for the Prime31 Google billing plug-in: no payment is taken here, so every purchase fails.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
	}

	public static class GoogleIAB
	{
		public static void init(string publicKey)
		{
		}

		public static void purchaseProduct(string sku)
		{
			UnityEngine.Engine.Log.WriteLine("GoogleIAB: purchase of " + sku + " not paid");
			GoogleIABManager.RaisePurchaseFailed("Billing unavailable: no payment was made", 3);
		}
	}

	public static class GoogleIABManager
	{
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;

		internal static void RaisePurchaseFailed(string error, int response)
		{
			if(purchaseFailedEvent != null)
				purchaseFailedEvent(error, response);
		}

		// Test-only: nothing in the game or the host calls this; a test calls it to report a paid purchase.
		public static void TestPurchaseSucceeds(string productId)
		{
			if(purchaseSucceededEvent != null)
				purchaseSucceededEvent(new GooglePurchase { productId = productId });
		}
	}
}

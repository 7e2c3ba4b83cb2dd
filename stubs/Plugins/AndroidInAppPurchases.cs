// Stand-in for the TorlaRa in-app purchase plug-in (Android billing): no store is reached, so
// every request answers unpaid and PurchaseSuccessful is never called from here.
using System;

namespace TorlaRa
{
	public static class AndroidInAppPurchases
	{
		public static void PurchaseItem(string sku, IinAppPurchaseEvents listener) =>
			Console.WriteLine("[billing] PurchaseItem " + sku + ": not paid");

		public static void RestorePurchases(IinAppPurchaseEvents listener) =>
			Console.WriteLine("[billing] RestorePurchases: nothing bought");
	}
}

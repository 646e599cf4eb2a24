// Stand-in for the game's in-app billing wrapper (Google Play billing through Unity IAP). No store
// can be reached here, so every purchase answers unpaid: PurchaseFailed(sku). Only a test's own
// call to completePurchaseForTest makes one pay. The skus asked for are kept in purchasesAsked.
using System.Collections.Generic;
using UnityEngine;

public class InAppPurchases
{
	public static List<string> purchasesAsked = new List<string>();

	public static void PurchaseItem(string sku, InAppPurchasesCallBacks callBacks)
	{
		purchasesAsked.Add(sku);
		Debug.Log("InAppPurchases: no store available, purchase of " + sku + " failed");
		callBacks.PurchaseFailed(sku);
	}

	// Test-only: the store reports sku as paid.
	public static void completePurchaseForTest(string sku, InAppPurchasesCallBacks callBacks)
	{
		Debug.Log("InAppPurchases: purchase of " + sku + " paid");
		callBacks.PurchaseSuccessful(sku);
	}
}

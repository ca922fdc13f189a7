// Stand-in for the Unibill billing plug-in. No store is here: a purchase answers unpaid, a restore
// restores nothing, and a product counts as bought only after a test's own RecordPurchase call.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UnibillState
{
	SUCCESS
}

public static class Unibiller
{
	static readonly Dictionary<string, int> purchases = new Dictionary<string, int>();

	public static event Action<UnibillState> onBillerReady;

	public static void Initialise(List<string> products)
	{
		Host.Print("billing: initialise");
		if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
	}

	public static int GetPurchaseCount(string productId)
	{
		int count;
		return purchases.TryGetValue(productId, out count) ? count : 0;
	}

	public static void initiatePurchase(string productId, string developerPayload)
	{
		Host.Print("billing: purchase " + productId + ": unpaid");
	}

	public static void restoreTransactions()
	{
		Host.Print("billing: restore: nothing to restore");
	}

	/// <summary>For tests only: records a purchase as the store would after payment.</summary>
	public static void RecordPurchase(string productId)
	{
		purchases[productId] = GetPurchaseCount(productId) + 1;
	}
}

// Stands in for the store's in-app billing plugin. Nothing is charged: a purchase answers Unpaid
// unless the host paid that product beforehand (EngineHost.PayNext, tests only). Calls are logged
// and kept in Calls.
using System.Collections.Generic;
using UnityEngine;

public static class InAppBilling {
	/// <summary>Unpaid is 0, so an unset answer never reads as paid.</summary>
	public enum Answer {
		Unpaid = 0,
		Paid,
		UnknownProduct,
		NotConnected,
	}

	static readonly List<string> calls = new List<string>();
	static readonly List<string> products = new List<string>();
	internal static readonly List<string> paidNext = new List<string>();
	static bool connected;

	/// <summary>Every call made so far, e.g. "Purchase(PiyoCoin_00)" (read by tests).</summary>
	public static IReadOnlyList<string> Calls { get { return calls; } }

	/// <summary>The stand-in store is always reachable; it sells the given products.</summary>
	public static bool Connect(string[] productIds){
		products.Clear();
		products.AddRange(productIds);
		connected = true;
		Record("Connect(" + string.Join(", ", productIds) + ")");
		return connected;
	}

	public static Answer Purchase(string productId){
		Record("Purchase(" + productId + ")");
		if(!connected) return Answer.NotConnected;
		if(!products.Contains(productId)) return Answer.UnknownProduct;
		// A payment the host made is used up by this one purchase.
		if(paidNext.Remove(productId)) return Answer.Paid;
		return Answer.Unpaid;
	}

	static void Record(string call){
		calls.Add(call);
		Debug.Log("Billing stand-in: " + call);
	}
}

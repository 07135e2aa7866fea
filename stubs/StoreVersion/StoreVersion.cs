// Stands in for the lookup of the app's published version on its store page. Nothing is fetched:
// the request is logged and answered at once with null (no version known).
using System;
using UnityEngine;

public static class StoreVersion {
	public static void Request(string storeURL, Action<string> callback){
		Debug.Log("StoreVersion stand-in: Request(" + storeURL + ") -> none");
		callback(null);
	}
}

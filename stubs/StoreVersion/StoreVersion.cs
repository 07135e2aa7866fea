// Stands in for the lookup of the app's published version on its store page. Nothing is fetched:
// the request is logged and answered at once with the version the host set
// (EngineHost.StoreAppVersion), null when none is known.
using System;
using UnityEngine;

public static class StoreVersion {
	public static void Request(string storeURL, Action<string> callback){
		Debug.Log("StoreVersion stand-in: Request(" + storeURL + ") -> " + (EngineHost.StoreAppVersion ?? "none"));
		callback(EngineHost.StoreAppVersion);
	}
}

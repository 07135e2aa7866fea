// Stands in for the AdMob banner plugin. No ad is fetched or drawn: calls are logged and kept in
// Calls.
using System.Collections.Generic;
using UnityEngine;

public static class AdMobPlugin {
	static readonly List<string> calls = new List<string>();

	/// <summary>Every call made so far, e.g. "ShowBanner()" (read by tests).</summary>
	public static IReadOnlyList<string> Calls { get { return calls; } }

	public static void CreateBanner(string adUnitID, GADBannerSize size){
		Record("CreateBanner(" + adUnitID + ", " + size + ")");
	}

	public static void ShowBanner(){ Record("ShowBanner()"); }

	public static void HideBanner(){ Record("HideBanner()"); }

	public static void RequestBanner(){ Record("RequestBanner()"); }

	static void Record(string call){
		calls.Add(call);
		Debug.Log("AdMob stand-in: " + call);
	}
}

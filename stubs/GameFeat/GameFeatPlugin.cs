// Stands in for the GameFeat ad SDK (icon ads and the list of recommended apps). No ad is fetched
// or drawn: calls are logged and kept in Calls.
using System.Collections.Generic;
using UnityEngine;

public static class GameFeatPlugin {
	static readonly List<string> calls = new List<string>();

	/// <summary>Every call made so far, e.g. "ShowIcons()" (read by tests).</summary>
	public static IReadOnlyList<string> Calls { get { return calls; } }

	public static void Activate(string mediaID){ Record("Activate(" + mediaID + ")"); }

	public static void ShowIcons(){ Record("ShowIcons()"); }

	public static void HideIcons(){ Record("HideIcons()"); }

	public static void ShowListView(){ Record("ShowListView()"); }

	static void Record(string call){
		calls.Add(call);
		Debug.Log("GameFeat stand-in: " + call);
	}
}

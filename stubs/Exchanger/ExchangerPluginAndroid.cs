// Stands in for the exchanger ad-network Android plugin. Nothing is shown and no event is raised:
// calls are logged and kept in Calls.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ExchangerPluginAndroid {
	public static Action onStartWaiting;
	public static Action onShow;
	public static Action<int> onShowNotPossible;
	public static Action<int> onDismiss;
	public static Func<int, bool> isQuitOnShowNotPossible;

	static readonly List<string> calls = new List<string>();

	/// <summary>Every call made so far, e.g. "ShowFullScreen(True, False)" (read by tests).</summary>
	public static IReadOnlyList<string> Calls { get { return calls; } }

	public static void Start(string applicationCode, int orientation, bool debug){
		Record("Start(" + applicationCode + ", " + orientation + ", " + debug + ")");
	}

	public static void ShowFullScreen(bool a, bool b){
		Record("ShowFullScreen(" + a + ", " + b + ")");
	}

	public static void ShowFinishScreen(bool a, bool b){
		Record("ShowFinishScreen(" + a + ", " + b + ")");
	}

	static void Record(string call){
		calls.Add(call);
		Debug.Log("Exchanger stand-in: " + call);
	}
}

// Stands in for the Metaps offer wall Android plugin. No wall opens and nothing is awarded: calls
// are logged and kept in Calls. A test awards points by invoking retrievePoints itself.
using System.Collections.Generic;
using UnityEngine;

public class MetapsPluginAndroid {
	public class Offer {
		public string AppName;
	}

	public delegate void RetrievePointsHandler(int points, Offer offer);
	public delegate void FinalizeOfferOnErrorHandler(Offer offer);

	public static RetrievePointsHandler retrievePoints;
	public static FinalizeOfferOnErrorHandler finalizeOfferOnError;

	static readonly List<string> calls = new List<string>();
	static bool initialized;

	/// <summary>Every call made so far, e.g. "LaunchOfferWall(user, scenario)" (read by tests).</summary>
	public static IReadOnlyList<string> Calls { get { return calls; } }

	public static int SdkModeProduction(){ return 0; }
	public static int SdkModeTest(){ return 1; }

	public static void Initialize(string applicationId, bool flag, int sdkMode){
		initialized = true;
		Record("Initialize(" + applicationId + ", " + flag + ", " + sdkMode + ")");
	}

	/// <summary>True once Initialize has been called.</summary>
	public static bool IsInitializationFinished(){ return initialized; }

	public static void LaunchOfferWall(string endUserId, string scenario){
		Record("LaunchOfferWall(" + endUserId + ", " + scenario + ")");
	}

	public static void SendAction(string applicationId){
		Record("SendAction(" + applicationId + ")");
	}

	public static void RunInstallReport(){
		Record("RunInstallReport()");
	}

	static void Record(string call){
		calls.Add(call);
		Debug.Log("Metaps stand-in: " + call);
	}
}

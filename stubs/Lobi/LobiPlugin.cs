// Stands in for the Lobi SDK (play recording, video posts, chat, rankings). Nothing is recorded
// on screen or sent: calls are logged and kept in Calls. Recording is offered, and the capture
// runs from StartCapturing to StopCapturing.
using System.Collections.Generic;
using UnityEngine;

public static class LobiPlugin {
	static readonly List<string> calls = new List<string>();
	internal static bool capturing;

	/// <summary>Every call made so far, e.g. "SendRanking(score, 111)" (read by tests).</summary>
	public static IReadOnlyList<string> Calls { get { return calls; } }

	public static bool IsSupported(){ return true; }

	public static bool IsCapturing(){ return capturing; }

	public static void StartCapturing(bool withMic){
		capturing = true;
		Record("StartCapturing(" + withMic + ")");
	}

	public static void StopCapturing(){
		capturing = false;
		Record("StopCapturing()");
	}

	public static void PresentPost(string title, string description, int score, string category){
		Record("PresentPost(" + title + ", " + description + ", " + score + ", " + category + ")");
	}

	public static void PresentVideos(){ Record("PresentVideos()"); }

	public static void PresentChat(){ Record("PresentChat()"); }

	public static void PresentRanking(){ Record("PresentRanking()"); }

	public static void SendRanking(string rankingID, int score){
		Record("SendRanking(" + rankingID + ", " + score + ")");
	}

	static void Record(string call){
		calls.Add(call);
		Debug.Log("Lobi stand-in: " + call);
	}
}

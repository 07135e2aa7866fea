// Stands in for the Google Universal Analytics (Measurement Protocol) plugin. Nothing goes over the
// network: each hit is logged and kept in SentHits as its protocol parameters, e.g.
// "t=event&ec=Health&ea=Heal"; while analyticsDisabled is set no hit is kept. There is no network,
// so internetReachable is false.
using System.Collections.Generic;
using UnityEngine;

public class GoogleUniversalAnalytics {
	public enum HitType { Screenview = 0 }

	static GoogleUniversalAnalytics instance;
	readonly List<string> sentHits = new List<string>();
	string hit;

	public static GoogleUniversalAnalytics Instance {
		get{
			if(instance == null)instance = new GoogleUniversalAnalytics();
			return instance;
		}
	}

	/// <summary>Every hit sent so far, in order (read by tests).</summary>
	public IReadOnlyList<string> SentHits { get { return sentHits; } }

	public bool analyticsDisabled { get; set; }

	public bool internetReachable { get { return false; } }

	public void initialize(MonoBehaviour owner, string trackingID, string clientID, string appName, string appVersion, bool useHTTPS, string offlineCacheFilePath){
		Debug.Log("Analytics stand-in: initialize " + trackingID + " client " + clientID + " " + appName + " " + appVersion);
	}

	public void beginHit(HitType type){
		hit = "t=" + type.ToString().ToLowerInvariant();
	}

	public void addScreenResolution(int w, int h){ hit += "&sr=" + w + "x" + h; }
	public void addScreenColors(int depth){ hit += "&sd=" + depth + "-bits"; }
	public void addUserLanguage(string lang){ hit += "&ul=" + lang; }
	public void addScreenName(string name){ hit += "&cd=" + name; }

	public void sendHit(){
		Send(hit);
		hit = null;
	}

	public void sendAppScreenHit(string screenName){
		Send("t=screenview&cd=" + screenName);
	}

	public void sendEventHit(string category, string action, string label = null, int value = -1){
		Send("t=event&ec=" + category + "&ea=" + action + (label != null ? "&el=" + label : "") + (value >= 0 ? "&ev=" + value : ""));
	}

	public void sendExceptionHit(string description, bool isFatal){
		Send("t=exception&exd=" + description + "&exf=" + (isFatal ? 1 : 0));
	}

	void Send(string parameters){
		if(analyticsDisabled || parameters == null)return;
		sentHits.Add(parameters);
		Debug.Log("Analytics stand-in: hit " + parameters);
	}
}

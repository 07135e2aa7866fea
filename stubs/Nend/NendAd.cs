// Stands in for the nend ad SDK's NendAd base component. No ad is fetched or drawn: Show and Hide
// log the request.
using System;
using UnityEngine;

public class NendAd : MonoBehaviour {
	public enum Orientation {}
	public enum Gravity {}
	public enum BannerSize {}

	[Serializable]
	public class Margin {}

	[Serializable]
	public class Icon {
		public int size;
	}

	[Serializable]
	public class NendID {
		public string apiKey;
		public int spotID;
	}

	[Serializable]
	public class Account {
		public NendID android;
		public NendID iOS;
	}

	public Account account;
	public bool automaticDisplay;
	public Gravity[] gravity;
	public Margin margin;

	public void Show(){
		Debug.Log("nend stand-in: Show " + GetType().Name);
	}

	public void Hide(){
		Debug.Log("nend stand-in: Hide " + GetType().Name);
	}
}

using UnityEngine;

/// <summary>
/// AdMob banner. The banner is made hidden in Start; show and hide are sent only on a change.
/// </summary>
public class MyAdMob : MonoBehaviour {

	[SerializeField, Heading("バナー設定")] private string android_bannerID = string.Empty;
	[SerializeField] private string iOS_bannerID = string.Empty;
	[SerializeField] private GADBannerSize banner_size = GADBannerSize.SMART_BANNER;

	bool created = false;
	bool showingBanner = false;

	void Start () {
		string id = (Application.platform == RuntimePlatform.IPhonePlayer) ? iOS_bannerID : android_bannerID;
		AdMobPlugin.CreateBanner (id, banner_size);
		created = true;
	}

	public void showBanner () {
		// Does nothing until Start has made the banner.
		if (!created) { return ; }
		if (showingBanner == true) { return ; }

		showingBanner = true;
		AdMobPlugin.ShowBanner ();
		Debug.Log ("AdMob Banner show") ;
	}

	public void hideBanner () {
		if (!created) { return ; }
		if (showingBanner == false) { return ; }

		showingBanner = false;
		AdMobPlugin.HideBanner ();
		Debug.Log ("AdMob Banner hide") ;
	}

	// 新しい広告を読み込み直す
	public void reloadBanner () {
		if (!created) { return ; }

		AdMobPlugin.RequestBanner ();
		Debug.Log ("AdMob Banner reload") ;
	}
}

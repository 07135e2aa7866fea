/*
 * Implements IShowAD on top of the nend plugin, supporting only banners and icons. setupAD
 * instantiates the nend prefab once into a static object and fills its icon and banner components
 * from inspector settings, using debug or release accounts by build type. The show and hide calls
 * do nothing until setup has run. Per-instance flags make repeated calls reach the plugin only
 * when the state changes. The list, cut-in and finish views report themselves disabled.
 */
using UnityEngine;
using System;

public class NendAD : IShowAD {

	/// <summary>
	/// In setupAD, key becomes the component's apiKey and id becomes its spotID.
	/// </summary>
	[System.Serializable]
	public class Account {
		public string key;
		public int id;
	}
	
	/// <summary>
	/// setupAD copies both platforms' accounts, whatever platform is running.
	/// </summary>
	[System.Serializable]
	public class OS_Account {
		public Account android;
		public Account iOS;
	}

	/// <summary>
	/// nend AD本体オブジェクト
	/// </summary>
	[SerializeField] GameObject nendADPrefab;
	
	/// <summary>
	/// This is static, so every NendAD instance shares one nend object. It stays null until the
	/// first setupAD.
	/// </summary>
	static GameObject nendADObj = null;

	NendAdIcon nendIcon;
	NendAdBanner nendBanner;

	/// Icon
	[SerializeField ,Heading("アイコン設定")] string _hoge;
	[SerializeField] OS_Account debug_icon;
	[SerializeField] OS_Account release_icon;
	[SerializeField] NendAd.Icon[] icon_icon = new NendAd.Icon[4];
	[SerializeField] NendAd.Orientation icon_orientation;
	[SerializeField] NendAd.Gravity[] icon_gravity;
	[SerializeField] NendAd.Margin icon_margin;


	/// Bunner
	[SerializeField ,Heading("バーナー設定")] string _hoge2;
	[SerializeField] OS_Account debug_banner;
	[SerializeField] OS_Account release_banner;
	[SerializeField] NendAd.BannerSize banner_size;
	[SerializeField] NendAd.Gravity[] banner_gravity;
	[SerializeField] NendAd.Margin banner_margin;

	/// <summary>
	/// Unlike nendADObj, these flags belong to each instance. A new NendAD starts with both false
	/// even if the shared object is already showing ads.
	/// </summary>
	bool showingIcon = false;
	bool showingBanner = false;
	
	override public string ADName() { return "Nend AD"; }
	
	override public bool enableShowBanner() { return true; }
	
	override public void showBanner ()
	{
		if (nendADObj == null) { return ; }
		if (showingBanner == true) { return ; }

		showingBanner = true;
		nendBanner.Show ();
		Debug.Log ("nend Banner show") ;
	}

	override public void hideBanner ()
	{
		if (nendADObj == null) { return ; }
		if (showingBanner == false) { return ; }

		showingBanner = false;
		nendBanner.Hide ();
		Debug.Log ("nend Banner hide") ;
	}

	override public bool enableShowIcons() { return true; }
	
	override public void showIcons() {
		if (nendADObj == null) { return ; }
		if (showingIcon == true) { return ; }

		showingIcon = true;
		nendIcon.Show ();
		Debug.Log ("nend Icon show") ;
	}
	
	override public void hideIcons() {
		if (nendADObj == null) { return ; }
		if (showingIcon == false) { return ; }

		showingIcon = false;
		nendIcon.Hide ();
		Debug.Log ("nend Icon hide") ;
	}
	
	override public bool enableShowListView() { return false; }
	
	override public void showListView() {}
	
	override public bool enableShowCutinView() { return false; }
	
	/// <summary>
	/// viewSuccessCallBack is never called. viewEndCallBack runs at once and must not be null, or a
	/// NullReferenceException is thrown.
	/// </summary>
	override public void showCutinView(Action viewSuccessCallBack,Action viewEndCallBack) { viewEndCallBack (); }
	
	override public bool enableShowFinishView() { return false; }
	
	override public void showFinishView(Action viewSuccessCallBack,Action viewEndCallBack) { viewEndCallBack (); }

	override public void setupAD( int iconSize ) {
		// Runs only once per process because nendADObj is static; later calls keep the first
		// settings and take its icon and banner.
		if (nendADObj != null) { nendIcon = nendADObj.GetComponent<NendAdIcon>(); nendBanner = nendADObj.GetComponent<NendAdBanner>(); return; }
		nendADObj = Instantiate (nendADPrefab) as GameObject;
		DontDestroyOnLoad (nendADObj);
		// The nend object is placed under the same parent as this component's GameObject.
		nendADObj.transform.parent = this.transform.parent;
		
		nendIcon = nendADObj.GetComponent<NendAdIcon>();
		nendIcon.account = new NendAd.Account();
		nendIcon.account.android = new NendAd.NendID();
		nendIcon.account.iOS     = new NendAd.NendID();

		nendIcon.gravity = icon_gravity;
		// The inspector array itself is assigned, not copied. The loop below therefore writes
		// iconSize into icon_icon's own entries: with iconSize 45, every icon gets size 45.
		nendIcon.icon = icon_icon;
		foreach( var item in nendIcon.icon ) { item.size = iconSize; }
		nendIcon.margin = icon_margin;
		nendIcon.orientation = icon_orientation;
		// This is set false on both components, leaving visibility to the Show and Hide calls in
		// this class.
		nendIcon.automaticDisplay = false;

		// Debug.isDebugBuild chooses between debug_icon and release_icon, and the banner accounts
		// below follow the same rule.
		if( Debug.isDebugBuild ) {
			nendIcon.account.android.apiKey = debug_icon.android.key;
			nendIcon.account.android.spotID = debug_icon.android.id;
			nendIcon.account.iOS.apiKey = debug_icon.iOS.key;
			nendIcon.account.iOS.spotID = debug_icon.iOS.id;
		} else {
			nendIcon.account.android.apiKey = release_icon.android.key;
			nendIcon.account.android.spotID = release_icon.android.id;
			nendIcon.account.iOS.apiKey = release_icon.iOS.key;
			nendIcon.account.iOS.spotID = release_icon.iOS.id;
		}

		nendBanner = nendADObj.GetComponent<NendAdBanner>();
		nendBanner.account = new NendAd.Account();
		nendBanner.account.android = new NendAd.NendID();
		nendBanner.account.iOS     = new NendAd.NendID();

		nendBanner.gravity = banner_gravity;
		nendBanner.margin = banner_margin;
		nendBanner.size = banner_size;
		nendBanner.automaticDisplay = false;

		if( Debug.isDebugBuild ) {
			nendBanner.account.android.apiKey = debug_banner.android.key;
			nendBanner.account.android.spotID = debug_banner.android.id;
			nendBanner.account.iOS.apiKey = debug_banner.iOS.key;
			nendBanner.account.iOS.spotID = debug_banner.iOS.id;
		} else {
			nendBanner.account.android.apiKey = release_banner.android.key;
			nendBanner.account.android.spotID = release_banner.android.id;
			nendBanner.account.iOS.apiKey = release_banner.iOS.key;
			nendBanner.account.iOS.spotID = release_banner.iOS.id;
		}

		// Only the first setup reaches this, because later calls return early. So only the
		// instance that created the shared object is kept across scene loads.
		DontDestroyOnLoad (this.gameObject);
	}
}

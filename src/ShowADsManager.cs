/*
 * Routes ad requests to per-provider singletons: banners go to MyAdMob, icons and the list view to
 * MyGameFeat, and interstitial and finish views to MyExchanger. A backdrop sprite goes behind the
 * banner. Its height in UI units is computed from screen density and the TopGUIRoot UIRoot on
 * first use, then cached.
 */
using UnityEngine;

public class ShowADsManager : Singleton<ShowADsManager> {

	//======================================
	// Property / Methods
	//======================================
	//----------------------------------------------------------------------
	// UNITYEDITORで表示する
	//----------------------------------------------------------------------
	public UIRoot untouchGUI;
	public UISprite AdsBackSpritePrefab;
	GameObject bannerBack = null;
	GameObject iconBack = null;

	public bool enableIconBanner = false;

	/// Icon を作成する際のサイズ
	/// インスペクタで設定！
	public int iconSize = 45;
	public float iconBackHeight = 100f;

	/// <summary>
	/// A value of -1 means not yet computed. The getters fill these on first use and never
	/// recompute them.
	/// </summary>
	int bannerHeight = -1;
	int iconHeight = -1;

	public int getBannerHeight() {
		if (bannerHeight != -1)
			return  bannerHeight;

		culcBannersHeight ();
		return bannerHeight;
	}

	public int getIconHeight() {
		if (iconHeight != -1)
			return iconHeight;

		culcIconsHeight ();
		return iconHeight;
	}

	void culcBannersHeight () {
		// This needs an active object tagged TopGUIRoot. Without one, FindGameObjectWithTag
		// returns null and this line throws.
		var root = GameObject.FindGameObjectWithTag ("TopGUIRoot").gameObject;
		UIRoot r = root.GetComponent<UIRoot> ();

		// For example, density 2 turns 50 dp into 100 px. With activeHeight 640 on a
		// 1280-pixel-high screen, that gives 100 × 0.5 = 50 UI units.
		bannerHeight = (int)(convertDPtoPX (50) * ((float)r.activeHeight / Screen.height));
	}

	public static int convertDPtoPX(int height) {
		float density = DisplayMetricsAndroid.Density;

		return (int)(height * density);
	}

	void culcIconsHeight () {
		var root = GameObject.FindGameObjectWithTag ("TopGUIRoot").gameObject;
		UIRoot r = root.GetComponent<UIRoot> ();

		// Screen.height cancels out, leaving iconBackHeight × activeHeight / 640. For example,
		// iconBackHeight 100 with activeHeight 960 gives 150.
		iconHeight = (int) ( iconBackHeight * ( Screen.height / 640.0f ) * ((float)r.activeHeight / Screen.height));
	}

	void Awake() {
		base.Awake ();

		DontDestroyOnLoad (this.gameObject);
	}

	// Use this for initialization
	void Start () {
		untouchGUI.gameObject.SetActive (false);;
	}

	public void showBanner () {
		Singleton<MyAdMob>.Instance.showBanner ();

		if (AdsBackSpritePrefab != null) {
			if (bannerBack == null) {
				var root = GameObject.FindGameObjectWithTag("TopGUIRoot").gameObject;

				bannerBack = NGUITools.AddChild (root, AdsBackSpritePrefab.gameObject);
				UISprite sprite = bannerBack.GetComponent<UISprite>();
				// The top edge is then re-anchored to the root's bottom plus the banner height,
				// leaving a banner-high strip along the bottom.
				sprite.SetAnchor (root , 0 , 0 , 0 , 0);

				sprite.topAnchor.relative = 0;
				sprite.topAnchor.absolute = getBannerHeight ();
			} else {
				bannerBack.SetActive( true );
			}
		}	
	}
	
	public void hideBanner () {
		Singleton<MyAdMob>.Instance.hideBanner ();
		if (bannerBack != null) {
			bannerBack.SetActive( false );
		}
	}

	public void showIcons() {
		Singleton<MyGameFeat>.Instance.showIcons ();
	}
	
	public void hideIcons() {
		Singleton<MyGameFeat>.Instance.hideIcons ();

		Debug.Log ("ShowADsManager Hide Icon");
	}

	public void showListView() {
		Singleton<MyGameFeat> .Instance.showListView ();
	}

	public void showInterstitial() {
		Singleton<MyExchanger>.Instance.showInterstitial ();
	}

	public void showFinishView() {
		Singleton<MyExchanger>.Instance.showFinishView ();
	}
}

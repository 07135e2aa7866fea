/*
 * Sends gameplay, purchase, exception and device telemetry through a shared static
 * GoogleUniversalAnalytics instance held in gua. Awake picks a tracking ID by build type and
 * platform, creates or reloads a persistent client ID, and resolves an optional offline cache
 * file. It then initializes gua, applies the stored opt-out flag and, unless analytics is
 * disabled, sends a screenview plus a one-time batch of device events. The public send methods are
 * thin wrappers that map game facts onto fixed string arguments and an optional integer, so they
 * need Awake to have assigned gua first. The opt-out setter writes both the live gua flag and
 * PlayerPrefs, so the choice survives restarts.
 */
using UnityEngine;

public class AnalyticsManager : Singleton<AnalyticsManager>
{
	/// <summary>
	/// PlayerPrefs key holding the opt-out flag as 1 or 0. It is written by
	/// setPlayerPref_disableAnalyticsByUserOptOut and read back in Awake after gua has been
	/// initialized.
	/// </summary>
	const string disableAnalyticsByUserOptOutPrefKey = "GoogleUniversalAnalytics_optOut";

	public bool useHTTPS = false;

	/// <summary>
	/// The first AnalyticsManager to reach the duplicate check in Awake stores itself here. Any
	/// later one destroys its own GameObject before it touches gua or the client ID.
	/// </summary>
	private static AnalyticsManager instance;
	public string debug_trackingID = "UA-XXXXXXX-Y";
	public string release_Android_trackingID = "UA-XXXXXX-Y";
	public string release_iOS_trackingID = "UA-XXXXXX-Y";
	/// <summary>
	/// Chosen in Awake. Debug builds use debug_trackingID on any platform, and release builds on
	/// Android or iPhone use the matching release ID. Any other release platform leaves it empty.
	/// </summary>
	private string trackingID = string.Empty;
	public string appName = "例)ぴよゴルフ";
	/// <summary>
	/// Prepended to the loaded scene name for the initial screenview. When it is empty, the bare
	/// scene name is sent.
	/// </summary>
	public string newLevelAnalyticsEventPrefix = string.Empty;
	
	
	public bool useOfflineCache = true;
	/// <summary>
	/// Joined to Application.persistentDataPath in Awake only when useOfflineCache is on and this
	/// name is non-empty. Otherwise gua receives an empty path.
	/// </summary>
	private string offlineCacheFileName = "GUA-offline-queue.dat";

	/// <summary>
	/// Static and shared by every send method. None of them checks it for null, so they must not
	/// run before Awake has assigned it.
	/// </summary>
	public static GoogleUniversalAnalytics gua = null;

	private int getPOSIXTime ()
	{
		// Whole seconds since the Unix epoch in UTC, truncated to int. It supplies the client ID
		// prefix and the value stored with the one-time device-info key.
		return (int) ((System.DateTime.UtcNow - new System.DateTime (1970, 1, 1)).TotalSeconds);
	}

	/// <summary>
	/// ユーザがアナリティクスの送信をOFFにした場合、保管する
	/// </summary>
	public static void setPlayerPref_disableAnalyticsByUserOptOut (bool analyticsDisabled)
	{
		// The live instance is updated when one exists, so the change applies at once. The pref is
		// written either way, and Save flushes it so Awake can apply it on the next launch.
		if (gua != null) {
			gua.analyticsDisabled = analyticsDisabled;
		}
		PlayerPrefs.SetInt (disableAnalyticsByUserOptOutPrefKey, (analyticsDisabled ? 1 : 0));
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// 各種Sendメソッド
	/// </summary>

	public void sendChangeScene(string sceneName)
	{
		gua.sendAppScreenHit (sceneName);
	}
	
	//バトル関連
	public void sendBattleWin(int stageNum, int winCount, int lv)
	{
		// Each win sends two hits that share the stage label. The label is zero-padded to three
		// digits, so stageNum 7 becomes "Stage_007" while 1234 stays "Stage_1234".
		gua.sendEventHit("BattleWin", string.Format("Stage_{0:000}",stageNum), "WinCount", winCount);
		gua.sendEventHit("BattleWin", string.Format("Stage_{0:000}",stageNum), "LV", lv);
	}
	public void sendBattleFailed(int stageNum, int loseCount, int lv)
	{
		gua.sendEventHit("BattleLose", string.Format("Stage_{0:000}",stageNum), "LoseCount", loseCount);
		gua.sendEventHit("BattleLose", string.Format("Stage_{0:000}",stageNum), "LV", lv);
	}
	
	//体力関連
	public void sendPushedHealthAddButton()
	{
		gua.sendEventHit("Health", "HealAddButton_Pushed");
	}
	public void sendHealthAdd()	//無料にて
	{
		gua.sendEventHit("Health", "Heal");
	}
	
	//ゲーム内アイテム
	public void sendBattleSpeedUpPurchase()
	{
		// Every speed-up purchase sends the fixed value 1000.
		gua.sendEventHit("Item", "ItemPurchase", "BattleSpeedUp", 1000);
	}

	//報酬ボタン
	public void sendPushedRewardButton()
	{
		gua.sendEventHit("Reward", "RewardButton_Pushed");
	}

	//課金
	public void sendCoinPurchase(PurchaseCoinPackEnum packID, double itemPrice, int itemNum)
	{
		// itemPrice is cast to int, which truncates toward zero, so 1.99 is sent as 1. itemNum is
		// not part of the hit.
		gua.sendEventHit("Coin", "CoinPurchase", packID.ToString(), (int)itemPrice);
	}
	public void sendItemPurchase(PurchaseItemPackEnum packID, double itemPrice, int itemNum)
	{
		gua.sendEventHit("Item", "ItemPurchase", packID.ToString(), (int)itemPrice);
	}

	//SpecialItem使用
	public void sendItemUse(SpecialItemEnum itemID, int stageNum)
	{
		gua.sendEventHit("Item", "UsedItem", itemID.ToString(), stageNum);
	}

	//ソーシャル
	public void sendSocialConnect(string scene)
	{
		gua.sendEventHit ("Social", "ShareMessage", scene);
	}
	
	//チャレンジ
	public void sendChallengeClear(string challengeName)
	{
		gua.sendEventHit("Challenge", "Clear", challengeName);
	}
	
	//お客様の声
	public void sendUsersMessage(string category, string mes)
	{
		gua.sendEventHit ("UserMessage", category, mes);
	}
	
	//装備
	public void sendEquipInfo(WeaponTypeEnum[] equips)
	{
		foreach (WeaponTypeEnum eq in equips) {
			// Sends one hit per array element, so an empty array sends nothing and a weapon listed
			// twice is sent twice.
			gua.sendEventHit("Equip", eq.ToString());
		}
	}
	
	//NestPointData
	public void sendStatusInfo(NestPointData data)
	{
		// Five numeric hits carry the stat values. A sixth hit then sends the type name as a label
		// with no value.
		gua.sendEventHit("Status", "StatusChange", "Size", data.size);
		gua.sendEventHit("Status", "StatusChange", "HP", data.HP);
		gua.sendEventHit("Status", "StatusChange", "WeaponATK", data.weaponATK);
		gua.sendEventHit("Status", "StatusChange", "WeaponHP", data.weaponHP);
		gua.sendEventHit("Status", "StatusChange", "Speed", data.speed);
		
		gua.sendEventHit("Status", "StatusChange", data.type.ToString());
	}
	
	//よそのリンクから飛んできたぴよゴルフ
	public void sendPiyoGolfFromOtherLink()
	{
		gua.sendEventHit("Other", "PiyoGolf_From_OtherLink");
	}
	//よそのリンクから飛んできたぴよゴルフ ADs
	public void sendADsShowFromOtherLink()
	{
		gua.sendEventHit("Other", "ADsShow_From_OtherLink");
	}
	//ぴよゴルフトップの切抜きから飛んできた遊び方リンク
	public void sendHowToFromOtherLink()
	{
		gua.sendEventHit("Other", "HowToShow_From_OtherLink");
	}
	//ぴよゴルフトップの切抜きから飛んできたレビュー
	public void sendReviewFromOtherLink()
	{
		gua.sendEventHit("Other", "Review_From_OtherLink");
	}
	
	//動画広告体力不足から
	public void sendADsShowFromLackHealthWindow()
	{
		gua.sendEventHit("HealthWindow", "ADsShow_From_LackHealthWindow");
	}
	public void sendHealthAddFromLackHealthWindow()
	{
		gua.sendEventHit("HealthWindow", "Heal_From_LackHealthWindow");
	}

	//Exception
	public void sendException(string exception, bool isFatal)
	{
		gua.sendExceptionHit (exception, isFatal);
	}

	void Awake()
	{
		base.Awake();
		DontDestroyOnLoad (this.gameObject);
		
		if(Debug.isDebugBuild){
			trackingID = debug_trackingID;
		}else if(Application.platform == RuntimePlatform.Android){
			trackingID = release_Android_trackingID;
		}else if(Application.platform == RuntimePlatform.IPhonePlayer){
			trackingID = release_iOS_trackingID;
		}
		
		appName += "_Android";
		
		// A second manager, for example one placed in a scene that is loaded again, destroys
		// itself here before it creates a client ID or initializes gua.
		if (instance) {
			DestroyImmediate (this.gameObject);
			return;
		}
		
		instance = this;
		
		DontDestroyOnLoad (this.gameObject);
		
		string clientID = string.Empty;
		if (PlayerPrefs.HasKey ("GoogleUniversalAnalytics_clientID")) {
			clientID = PlayerPrefs.GetString ("GoogleUniversalAnalytics_clientID");
		}
		// A missing ID, or a stored one shorter than 8 characters, is regenerated. New IDs are 16
		// hex digits: the POSIX time in uppercase X8 followed by a random non-negative int in
		// lowercase x8. For example, time 255 and random 10 give "000000FF0000000a".
		if (clientID.Length < 8 || !PlayerPrefs.HasKey ("GoogleUniversalAnalytics_clientID")) {
			clientID = getPOSIXTime ().ToString ("X8") + Random.Range (0, int.MaxValue).ToString ("x8");
			PlayerPrefs.SetString ("GoogleUniversalAnalytics_clientID", clientID);
			PlayerPrefs.Save ();
		}

		string offlineCacheFilePath = string.Empty;
		if (useOfflineCache && offlineCacheFileName != null && offlineCacheFileName.Length > 0) {
			offlineCacheFilePath = Application.persistentDataPath + '/' + offlineCacheFileName;
		}
		
		// Reuses gua if the static field is already set, otherwise takes
		// GoogleUniversalAnalytics.Instance. In both cases initialize then receives this manager's
		// settings.
		if (gua == null) {
			gua = GoogleUniversalAnalytics.Instance;
		}

		gua.initialize (this, trackingID, clientID, appName, Constants.CURRENT_VERSION.ToString (), useHTTPS, offlineCacheFilePath);


		// Only a stored pref overrides the flag, and any non-zero stored int counts as disabled.
		// Without the key, analyticsDisabled keeps whatever value initialize left.
		if (PlayerPrefs.HasKey (disableAnalyticsByUserOptOutPrefKey)) {
			gua.analyticsDisabled = (PlayerPrefs.GetInt (disableAnalyticsByUserOptOutPrefKey, 0) != 0) ? true : false;
		}

		if (!gua.analyticsDisabled) {
			// The add calls that follow sit between beginHit and sendHit, so they build this
			// single screenview hit.
			gua.beginHit (GoogleUniversalAnalytics.HitType.Screenview);

			// データ送信する情報はここで記載
			gua.addScreenResolution (Screen.currentResolution.width, Screen.currentResolution.height);
			// Colour depth is reported as 32 or 16 bits, depending on
			// Handheld.use32BitDisplayBuffer.
			gua.addScreenColors (Handheld.use32BitDisplayBuffer ? 32 : 16);
			gua.addUserLanguage (Application.systemLanguage.ToString ());
			// Application.loadedLevelName is the scene that is active when this Awake runs. Later
			// scene changes are reported through sendChangeScene.
			gua.addScreenName (newLevelAnalyticsEventPrefix
								 + Application.loadedLevelName
							 );

			// send it!
			gua.sendHit ();

			// 端末情報は初回のみ送信する
			if (useOfflineCache || gua.internetReachable) {
				// The device batch is queued only when it can be cached or sent now, and only once
				// per device. The key is written after the last hit below.
				if (!PlayerPrefs.HasKey ("GoogleUniversalAnalytics_SystemInfo_since_v001")) {
					gua.sendEventHit ("SystemInfo_since_v001", "ScreenDPI", ((int)Screen.dpi).ToString (), (int)Screen.dpi);
					gua.sendEventHit ("SystemInfo_since_v001", "ScreenResolution", "" + Screen.currentResolution.width + "x" + Screen.currentResolution.height);
					gua.sendEventHit ("SystemInfo_since_v001", "ViewportSize", "" + Screen.width + "x" + Screen.height);
					gua.sendEventHit ("SystemInfo_since_v001", "operatingSystem", SystemInfo.operatingSystem);
					gua.sendEventHit ("SystemInfo_since_v001", "processorType", SystemInfo.processorType);
					gua.sendEventHit ("SystemInfo_since_v001", "processorCount", SystemInfo.processorCount.ToString (), SystemInfo.processorCount);
					// For the label, memory sizes are rounded down to a multiple of 128 (system)
					// or 16 (graphics), while the exact size goes in the integer. For example,
					// 3900 MB of system memory gives the label "3840".
					gua.sendEventHit ("SystemInfo_since_v001", "systemMemorySize", (128 * (SystemInfo.systemMemorySize / 128)).ToString (), SystemInfo.systemMemorySize);
					gua.sendEventHit ("SystemInfo_since_v001", "graphicsMemorySize", (16 * (SystemInfo.graphicsMemorySize / 16)).ToString (), SystemInfo.graphicsMemorySize);
					gua.sendEventHit ("SystemInfo_since_v001", "graphicsDeviceName", SystemInfo.graphicsDeviceName);
					gua.sendEventHit ("SystemInfo_since_v001", "graphicsDeviceVendor", SystemInfo.graphicsDeviceVendor);
					gua.sendEventHit ("SystemInfo_since_v001", "graphicsDeviceID", SystemInfo.graphicsDeviceID.ToString (), SystemInfo.graphicsDeviceID);
					gua.sendEventHit ("SystemInfo_since_v001", "graphicsDeviceVendorID", SystemInfo.graphicsDeviceVendorID.ToString (), SystemInfo.graphicsDeviceVendorID);
					gua.sendEventHit ("SystemInfo_since_v001", "graphicsDeviceVersion", SystemInfo.graphicsDeviceVersion);
					gua.sendEventHit ("SystemInfo_since_v001", "graphicsShaderLevel", SystemInfo.graphicsShaderLevel.ToString (), SystemInfo.graphicsShaderLevel);

					// フィルレートは値に応じた刻みで丸める
					int fillrateStep = 5000;
					// Each check overrides the previous one, so the smallest matching threshold
					// wins. A fillrate of 3700 passes the 40000, 10000 and 4000 checks but not
					// 1300, giving step 500 and the label "3500". A fillrate of 45000 passes no
					// check, keeps step 5000 and gives "45000".
					if (SystemInfo.graphicsPixelFillrate < 40000) {
						fillrateStep = 2000;
					}
					if (SystemInfo.graphicsPixelFillrate < 10000) {
						fillrateStep = 1000;
					}
					if (SystemInfo.graphicsPixelFillrate < 4000) {
						fillrateStep = 500;
					}
					if (SystemInfo.graphicsPixelFillrate < 1300) {
						fillrateStep = 100;
					}
					if (SystemInfo.graphicsPixelFillrate < 200) {
						fillrateStep = 20;
					}
					if (SystemInfo.graphicsPixelFillrate < 100) {
						fillrateStep = 10;
					}
					gua.sendEventHit ("SystemInfo_since_v001", "graphicsPixelFillrate", (fillrateStep * (SystemInfo.graphicsPixelFillrate / fillrateStep)).ToString (), SystemInfo.graphicsPixelFillrate);
					gua.sendEventHit ("SystemInfo_since_v001", "deviceType", SystemInfo.deviceType.ToString ());
					// The label is rounded down to a multiple of 512, so 4096 stays "4096" and
					// 1000 becomes "512".
					gua.sendEventHit ("SystemInfo_since_v001", "maxTextureSize", (512 * (SystemInfo.maxTextureSize / 512)).ToString (), SystemInfo.maxTextureSize);
					// Boolean capabilities are sent as a "yes" or "no" label with a matching 1 or
					// 0 value.
					gua.sendEventHit ("SystemInfo_since_v001", "supports3DTextures", SystemInfo.supports3DTextures ? "yes" : "no", SystemInfo.supports3DTextures ? 1 : 0);
					gua.sendEventHit ("SystemInfo_since_v001", "supportsComputeShaders", SystemInfo.supportsComputeShaders ? "yes" : "no", SystemInfo.supportsComputeShaders ? 1 : 0);
					gua.sendEventHit ("SystemInfo_since_v001", "supportsInstancing", SystemInfo.supportsInstancing ? "yes" : "no", SystemInfo.supportsInstancing ? 1 : 0);
					gua.sendEventHit ("SystemInfo_since_v001", "npotSupport", SystemInfo.npotSupport.ToString ());
					gua.sendEventHit ("SystemInfo_since_v001", "supportsShadows", SystemInfo.supportsShadows ? "yes" : "no", SystemInfo.supportsShadows ? 1 : 0);
					gua.sendEventHit ("SystemInfo_since_v001", "supportsRenderTextures", SystemInfo.supportsRenderTextures ? "yes" : "no", SystemInfo.supportsRenderTextures ? 1 : 0);
					gua.sendEventHit ("SystemInfo_since_v001", "supportedRenderTargetCount", SystemInfo.supportedRenderTargetCount.ToString (), SystemInfo.supportedRenderTargetCount);
					gua.sendEventHit ("SystemInfo_since_v001", "deviceModel", SystemInfo.deviceModel);
					gua.sendEventHit ("SystemInfo_since_v001", "supportsAccelerometer", SystemInfo.supportsAccelerometer ? "yes" : "no", SystemInfo.supportsAccelerometer ? 1 : 0);
					gua.sendEventHit ("SystemInfo_since_v001", "supportsGyroscope", SystemInfo.supportsGyroscope ? "yes" : "no", SystemInfo.supportsGyroscope ? 1 : 0);
					gua.sendEventHit ("SystemInfo_since_v001", "supportsLocationService", SystemInfo.supportsLocationService ? "yes" : "no", SystemInfo.supportsLocationService ? 1 : 0);
					gua.sendEventHit ("SystemInfo_since_v001", "supportsVibration", SystemInfo.supportsVibration ? "yes" : "no", SystemInfo.supportsVibration ? 1 : 0);
					gua.sendEventHit ("SystemInfo_since_v001", "supportsImageEffects", SystemInfo.supportsImageEffects ? "yes" : "no", SystemInfo.supportsImageEffects ? 1 : 0);

					// Stores the POSIX time of this run. Only the key's presence is checked on
					// later launches, and that suppresses the whole batch.
					PlayerPrefs.SetInt ("GoogleUniversalAnalytics_SystemInfo_since_v001", getPOSIXTime ());
					PlayerPrefs.Save ();
				}
			}
		}
	}
}

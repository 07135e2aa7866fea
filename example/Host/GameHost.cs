// The host's part for the whole game, shared by the start program and the tests: the Prefabs/Common
// prefabs that LoadingManager instantiates (each manager with the settings and references its code
// reads; blank placeholders for art), every scene builder of GameScenes registered by its name, the
// first scene, and the two moves: boot to the title, and tap the title through to stage select.
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using static HostTools;

public static partial class GameHost
{
	// The scene the game starts in (GameScenes.Loading builds it).
	const string FirstScene = "Loading";

	// Registers the prefabs and the scenes, loads the first scene and steps until the title is up.
	// EngineHost.Reset must have been called.
	public static void Boot()
	{
		RegisterCommonPrefabs();
		RegisterSounds();
		RegisterBattleAssets();
		RegisterStageAssets();
		foreach (MethodInfo m in typeof(GameScenes).GetMethods(BindingFlags.Public | BindingFlags.Static))
			if (m.ReturnType == typeof(void) && m.GetParameters().Length == 0)
				EngineHost.RegisterScene(m.Name, (Action)Delegate.CreateDelegate(typeof(Action), m));
		Application.LoadLevel(FirstScene);
		Require(EngineHost.StepUntil(() => Application.loadedLevelName == "Title"
			&& GameObject.FindGameObjectWithTag("TitleManager") != null, 600), "the title scene");
	}

	// Steps until the title's tap label shows, taps, and steps until stage select is shown and
	// GameController's move is over.
	public static void ToStageSelect()
	{
		TitleManager title = null;
		Require(EngineHost.StepUntil(() => {
			GameObject go = GameObject.FindGameObjectWithTag("TitleManager");
			title = go != null ? go.GetComponent<TitleManager>() : null;
			return title != null && Get<UILabel>(title, "tapStartLabel").gameObject.activeSelf;
		}, 3000), "the title's tap label");
		title.tapScreen();
		Require(EngineHost.StepUntil(() => IsShown("StageSelect"), 3000), "stage select");
	}

	// True when sceneName is GameController's current screen, its root is shown, and no move runs.
	public static bool IsShown(string sceneName)
	{
		GameController gc = Singleton<GameController>.Instance;
		if (gc == null || gc.currentScene != sceneName || !MoveOver()) return false;
		GameObject root = GameObject.FindGameObjectWithTag("SceneManager");
		return root != null && root.GetComponent<ISceneManager>().isShow;
	}

	// No screen move or main frame animation is running.
	public static bool MoveOver()
	{
		GameController gc = Singleton<GameController>.Instance;
		return !Get<bool>(gc, "nextScene") && Get<Coroutine>(gc, "activeCoroutine") == null
			&& !Get<bool>(gc, "inSwitchAnimation") && !Get<bool>(gc, "inMainFrameAnimation");
	}

	static void Require(bool reached, string what)
	{
		if (!reached) throw new InvalidOperationException("Not reached: " + what);
	}

	// ---- Prefabs ----

	// A prefab registered under path, named by its last part. The root is built inactive so that no
	// Awake runs on the asset; fill adds to it first.
	static GameObject Prefab(string path, Action<GameObject> fill)
	{
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		go.SetActive(false);
		if (fill != null) fill(go);
		EngineHost.RegisterPrefab(path, go);
		return go;
	}

	// A blank placeholder asset (art), registered under Host/<name>; fill adds to it first.
	public static GameObject Placeholder(string name, Action<GameObject> fill = null)
	{
		return Prefab("Host/" + name, fill);
	}

	// The same with a component T, added before fill runs.
	public static T Placeholder<T>(string name, Action<T> fill = null) where T : Component
	{
		T c = null;
		Placeholder(name, go => {
			c = go.AddComponent<T>();
			if (fill != null) fill(c);
		});
		return c;
	}

	// A tween that waits until the code plays it.
	public static T Tween<T>(GameObject go, float duration) where T : UITweener
	{
		T tw = go.AddComponent<T>();
		tw.duration = duration;
		tw.enabled = false;
		return tw;
	}

	// A button whose click runs method on target, as the scene's UIButton.onClick would.
	public static GameObject Button(GameObject parent, string name, MonoBehaviour target, string method)
	{
		UIButton b = Child<UIButton>(parent, name);
		b.onClick.Add(new EventDelegate(target, method));
		return b.gameObject;
	}

	// The game's own button on go: an NGUIButton (with the Animator it plays) whose tap runs method on
	// target, as its clickEvents in the scene would.
	public static GameObject GameButton(GameObject go, MonoBehaviour target, string method)
	{
		go.AddComponent<Animator>();
		go.AddComponent<NGUIButton>().clickEvents.Add(new EventDelegate(target, method));
		return go;
	}

	// A window of type T with the "frame" and "untouchPanel" widgets its code shows and hides.
	public static T Window<T>(GameObject parent, string name) where T : Component
	{
		T window = Child<T>(parent, name);
		Set(window, "frame", Child<UIWidget>(window.gameObject, "Frame"));
		Set(window, "untouchPanel", Child<UIWidget>(window.gameObject, "UntouchPanel"));
		return window;
	}

	// The assets the stage data names, before StageDataManager loads the data: the enemy nests (after
	// the weapons), and blank pictures of the enemy characters.
	static void RegisterStageAssets()
	{
		string folder = Path.Combine(Path.GetDirectoryName(typeof(UnityEngine.Object).Assembly.Location), "Resources");
		foreach (string stage in ResourceFileName.Asset_Resources.Asset_List)
		{
			if (!stage.StartsWith("StageData/")) continue;
			using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, stage + ".json")));
			JsonElement data = doc.RootElement;
			EnemyNests(data);
			StageAsset(data.GetProperty("charactorSprite").GetString(), go => go.AddComponent<SpriteRenderer>());
			StageAsset(data.GetProperty("charactorGUI").GetString(), go => {
				CharactorGUI gui = go.AddComponent<CharactorGUI>();
				foreach (string sprite in new[] { "defaultSprite", "damageSprite", "loseSprite" })
					Set(gui, sprite, Child<UISprite>(go, sprite));
			});
		}
	}

	static void StageAsset(string path, Action<GameObject> fill)
	{
		if (Resources.Load(path) == null) Prefab(path, fill);
	}

	// Blank sound clips, one second long each.
	static void RegisterSounds()
	{
		foreach (string[] list in new[] { ResourceFileName.BGM_Resources.BGM_List, ResourceFileName.SE_Resources.SE_List })
			foreach (string path in list)
				if (path != ResourceFileName.BGM_Resources.None)
				{
					AudioClip clip = new AudioClip { name = path.Substring(path.LastIndexOf('/') + 1) };
					EngineHost.SetClipLength(clip, 1f);
					EngineHost.RegisterPrefab(path, clip);
				}
	}

	static void RegisterCommonPrefabs()
	{
		foreach (string path in ResourceFileName.Prefab_Resources.Prefab_List)
			if (path.Contains("Prefabs/Common"))
				Prefab(path, root => typeof(GameHost).GetMethod("Build" + root.name, BindingFlags.NonPublic | BindingFlags.Static)
					.Invoke(null, new object[] { root }));
	}

	static void BuildADsManager(GameObject root)
	{
		ShowADsManager ads = root.AddComponent<ShowADsManager>();
		ads.untouchGUI = Child<UIRoot>(root, "UntouchGUI");
		ads.AdsBackSpritePrefab = Placeholder<UISprite>("AdsBack");
		root.AddComponent<MyAdMob>();
		root.AddComponent<MyGameFeat>();
		root.AddComponent<MyExchanger>();
	}

	// With the outside services for rankings, battle video and sharing.
	static void BuildAnalyticsManager(GameObject root)
	{
		root.AddComponent<AnalyticsManager>();
		root.AddComponent<LobiService>();
		// Its app id and one board id per ranking.
		TRankRanking trank = Set(root.AddComponent<TRankRanking>(), "appId", "host-app");
		foreach (string board in new[] { "scoreRankinbBoard", "perfectRankingBoard", "timeRankingBoard", "breakRankingBoard", "lifeRankingBoard" })
			Set(trank, board, "host-" + board);
		root.AddComponent<SocialConnectorManager>();
	}

	static void BuildAudioManager(GameObject root)
	{
		root.AddComponent<AudioManager>();
		root.AddComponent<AudioTag>();
	}

	static void BuildCheat(GameObject root)
	{
		root.AddComponent<Cheat>();
	}

	// Help pages (one object per HelpEnum, two pages each) and the level-up window, both closed.
	static void BuildCommonGUI(GameObject root)
	{
		HelpWindow help = root.AddComponent<HelpWindow>();
		GameObject window = Child(root, "HelpWindow");
		window.SetActive(false);
		string[] names = Enum.GetNames(typeof(HelpEnum));
		GameObject[] helps = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			helps[i] = Child(window, names[i]);
			Child<UISprite>(helps[i], "Page1");
			Child<UISprite>(helps[i], "Page2");
		}
		Set(help, "window", window);
		Set(help, "helps", helps);
		Set(help, "nextButton", Button(window, "NextButton", help, "nextButtonTouched"));
		Set(help, "closeButton", Button(window, "CloseButton", help, "closeButtonTouched"));

		LvUpWindow lvUp = root.AddComponent<LvUpWindow>();
		GameObject lvWindow = Child(root, "LvUpWindow");
		lvWindow.SetActive(false);
		Set(lvUp, "window", lvWindow);
		Set(lvUp, "lvLabel", Child<UILabel>(lvWindow, "LvLabel"));
		Set(lvUp, "tweens", new UITweener[] { Tween<TweenScale>(lvWindow, 0.3f) });
		Button(lvWindow, "CloseButton", lvUp, "closeButtonTouched");
	}

	static void BuildDebugLog(GameObject root)
	{
		root.AddComponent<MyDebug>();
		root.AddComponent<DebugLogConsole>();
	}

	static void BuildEXPManager(GameObject root)
	{
		root.AddComponent<ExpManager>();
		Set(root.AddComponent<LvUpEXPTable>(), "excelData", Resources.Load("LvUpEXPDatas"));
		Set(root.AddComponent<StageEXPTable>(), "excelData", Resources.Load("StageEXPDatas"));
	}

	// With the game flags and challenges. The cut-ins each on a child of their own: the cut-in tween
	// calls back every script on its receiver.
	static void BuildGameController(GameObject root)
	{
		GameController gc = root.AddComponent<GameController>();
		root.AddComponent<GameFlagState>();
		Set(root.AddComponent<ChallengeManager>(), "excelData", Resources.Load("ChallengeDatas"));
		Set(gc, "backImagePrefab", Placeholder<UISprite>("BackImage").gameObject);
		Set(gc, "titleCutin", Cutin(root, "TitleCutin"));
		Set(gc, "battleStartCutin", Cutin(root, "BattleStartCutin"));
	}

	static DispLoadingCut Cutin(GameObject parent, string name)
	{
		DispLoadingCut cut = Child<DispLoadingCut>(parent, name);
		Set(cut, "guiRootTag", TagName.TopGUIRoot);
		Set(cut, "cutinSpritePrefab", Placeholder<UISprite>(name + "Sprite", sprite => {
			TweenAlpha tw = Tween<TweenAlpha>(sprite.gameObject, 0.3f);
			tw.from = 0f;
			tw.to = 1f;
		}));
		return cut;
	}

	static void BuildHealthManager(GameObject root)
	{
		root.AddComponent<HealthManager>();
	}

	static void BuildItemCoinManager(GameObject root)
	{
		root.AddComponent<ItemManager>();
		root.AddComponent<CoinManager>();
	}

	static void BuildNativeDialogs(GameObject root)
	{
		root.AddComponent<NativeDialogs>();
	}

	// Blank nest prefabs for each nest type and size; the equip screen's ones hold their 2 + size slots.
	static void BuildNestDataManager(GameObject root)
	{
		NestDataManager nests = root.AddComponent<NestDataManager>();
		foreach (string type in new[] { "circle", "triangle", "square", "double", "triple" })
		{
			NestPrefabsData data = new NestPrefabsData();
			for (int size = 1; size <= Constants.Setting.STATUS_MAX; size++)
			{
				data.atlasPrefab[size - 1] = Placeholder<UISprite>(type + "Nest" + size + "Atlas", s => GameScenes.EquipNestSlots(s.gameObject, size)).gameObject;
				data.spritePrefab[size - 1] = new NestPrefabs { nestPrefabs = new[] { Placeholder<BB_NestDamageSender>(type + "Nest" + size) } };
			}
			Set(nests, type + "Nest", data);
		}
	}

	static void BuildPlayerDataManager(GameObject root)
	{
		root.AddComponent<PlayerDataManager>();
	}

	static void BuildPurchaseManager(GameObject root)
	{
		ItemPurchaseManager items = root.AddComponent<ItemPurchaseManager>();
		Set(items, "excelData", Resources.Load("ItemPackData"));
		foreach (string icon in new[] { "getEXP", "battleEXPUp", "getRare", "AtkUp", "HPUp", "AspdUp", "BattlePack", "BattleSpeedUp" })
			Set(items, icon + "_IconPrefab", Placeholder<UISprite>(icon + "Icon", sprite => {
				// The EXP icon shows its amount on its first child "EXPLabel" (the shops and challenge rows use it).
				if (icon == "getEXP") Child<UILabel>(sprite.gameObject, "EXPLabel");
			}));
		root.AddComponent<CoinPurchaseManager>();
	}

	static void BuildPushNotifiManager(GameObject root)
	{
		root.AddComponent<PushNotificationManager>();
		root.AddComponent<FelloPush>();
		// The options apply to the audio and push managers, which are loaded by then.
		root.AddComponent<OptionManager>();
	}

	static void BuildReviewReminder(GameObject root)
	{
		// ReviewReminder brings the SendMail it requires.
		ReviewReminder reminder = root.AddComponent<ReviewReminder>();
		root.AddComponent<NiftyCloudService>();
		ReviewPanel panel = Window<ReviewPanel>(root, "ReviewPanel");
		GameObject frame = Get<UIWidget>(panel, "frame").gameObject;
		ReviewPanelStar[] stars = new ReviewPanelStar[5];
		for (int i = 0; i < stars.Length; i++)
		{
			GameObject star = Child(frame, "Star" + (i + 1));
			star.AddComponent<UISprite>();
			stars[i] = Set(star.AddComponent<ReviewPanelStar>(), "reviewPanel", panel);
			// Its number counts from 0, as ReviewPanel.starTouched reads it.
			stars[i].no = i;
			GameButton(star, stars[i], "starTouched");
		}
		Set(panel, "stars", stars);
		GameButton(Child(frame, "SendButton"), panel, "sendReviewTouched");
		GameButton(Child(frame, "LaterButton"), panel, "laterReviewTouched");
		GameButton(Child(frame, "NoButton"), panel, "noReviewTouched");
		Set(reminder, "reviewPanel", panel);
	}

	static void BuildRewardManager(GameObject root)
	{
		Set(root.AddComponent<RewardManager>(), "reward", root.AddComponent<MetapsReward>());
	}

	static void BuildSaveManager(GameObject root)
	{
		root.AddComponent<SaveManager>();
	}

	static void BuildStageDataManager(GameObject root)
	{
		root.AddComponent<StageDataManager>();
	}

	// Blank icon and display object for every weapon type.
	static void BuildWeaponDataManager(GameObject root)
	{
		Set(root.AddComponent<WeaponDataManager>(), "excelData", Resources.Load("BaseWeaponDatas"));
		WeaponPrefabs prefabs = root.AddComponent<WeaponPrefabs>();
		WeaponPrefabs.atlas atlas = new WeaponPrefabs.atlas();
		WeaponPrefabs.sprite sprite = new WeaponPrefabs.sprite();
		foreach (FieldInfo f in typeof(WeaponPrefabs.atlas).GetFields())
			f.SetValue(atlas, Placeholder<UISprite>(f.Name + "Icon"));
		foreach (FieldInfo f in typeof(WeaponPrefabs.sprite).GetFields())
			f.SetValue(sprite, Placeholder(f.Name));
		Set(prefabs, "weapon_atlas", atlas);
		Set(prefabs, "weapon_sprites", sprite);
	}
}

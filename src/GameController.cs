/*
 * Runs scene flow as a persistent controller. Each public goto/backto method first passes
 * enableNextScene, which records the move and blocks others, then sets the background, main frame,
 * ads and BGM, and starts a coroutine that hides the active scene roots and shows the target.
 * Scene roots are kept in sceneObjectsHash and parked under a persistent pool object, so later
 * visits reactivate them; a scene is loaded additively only when no live entry exists. The flags
 * nextScene, inSwitchAnimation, inMainFrameAnimation and activeCoroutine are shared by all
 * transitions. tutorialStep limits which moves are allowed, and it is advanced and saved as help
 * windows close.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Must sit in the first scene loaded, because Start captures that scene's name and marks this
/// object to survive later loads.
/// </summary>
public class GameController : Singleton<GameController> {
    [Heading("ゲーム設定")]
	[SerializeField] private string _hoge1;
	[SerializeField, Label ("背景スプライト")] private GameObject backImagePrefab;
	/// <summary>
	/// Created from backImagePrefab on first use, then only toggled; if Unity destroys it, the null
	/// check in showBackGround is true again and a new one is built.
	/// </summary>
	private GameObject backGroundImage;

	/// <summary>
	/// preScene and currentScene are rewritten only by enableNextScene after Start, so during a
	/// transition currentScene already names the target.
	/// </summary>
	[NonSerialized] public string preScene = string.Empty;
	[NonSerialized] public string currentScene = string.Empty;
	/// <summary>
	/// Last chosen stage, starting at 1; forwarded as the show argument when returning to
	/// StageSelect and to BattleManager.init.
	/// </summary>
	[NonSerialized] public int stageNum = 1;

    /// <summary>
    /// Parent for hidden scene roots; marked DontDestroyOnLoad in Start, so parked roots survive
    /// Application.LoadLevel until _loadNewScene destroys them.
    /// </summary>
    private GameObject objectPool;
    /// <summary>
    /// Maps a scene name, or "MainFrame", to its root object; an entry may hold a destroyed object,
    /// which activateSceneInObjectPool removes.
    /// </summary>
    private Dictionary<string, GameObject> sceneObjectsHash = new Dictionary<string, GameObject>();

    [SerializeField, Label ("通常FPS")] private int targetFPS = 15;
    [SerializeField, Label ("バトルFPS")] private int battleFPS = 25;

    [Heading("シーン切替")]
	[SerializeField] private string _hoge2;
	[Label ("切替時間")]
	[SerializeField] private float switchAnimeTime = 0.4f;

	/// <summary>
	/// inMainFrameAnimation blocks overlapping main frame show/hide; inSwitchAnimation is true
	/// while any show or hide animation is awaited and is read by enableNextScene.
	/// </summary>
	private bool inMainFrameAnimation;
	private bool inSwitchAnimation;

    // シーン切替 カットイン
    [SerializeField, Label ("タイトルからのロード中 カットイン")]
    private DispLoadingCut titleCutin;

    [Label ("ステージ開始までの カットイン")]
    [SerializeField]
    private DispLoadingCut battleStartCutin;

	[Heading("BGM設定")]
	[SerializeField] private string _hoge3;
	[Label ("フェードイン・アウト時間")]
	[SerializeField] private float bgmFadeTime = 1.0f;

	[Heading("チュートリアルフラグ")]
	[SerializeField] private string _hoge5;
	public TutorialStepEnum tutorialStep;

	[Heading("全画面広告表示")]
	[SerializeField] private string _hoge6;
	[SerializeField, Label ("X回に1回表示")] private int showADsNum = 3;
	/// <summary>
	/// Counts calls to showRandomCutinAD; with showADsNum 3 the counter goes 1, 2, 3, and on the
	/// third call it resets to 0 and an interstitial is shown.
	/// </summary>
	private int showADsCount;

	// ゲームフラグ
    private ChallengePopupQueue challengePopup;

	[Heading("ゲーム録画")]
	[SerializeField] private string _hoge7;
	public bool recBattleWithMic;

	// シーン切替などコルーチンが働いている間
	private bool nextScene = false;

	// アクティブなCoroutine
	private Coroutine activeCoroutine;

	// Use this for initialization
	void Start () {
		// Keeps this controller alive through the Application.LoadLevel calls in gotoTitleScene
		// and _loadNewScene.
		DontDestroyOnLoad(gameObject);

		// Vサンク無効（よくわからんがあると遅いので）
	    QualitySettings.vSyncCount = 0;
        // The frame cap applies because vSync was turned off just above; battle code raises it to
        // battleFPS and backtoBattleScene lowers it again.
        Application.targetFrameRate = targetFPS;

		// ロード中シーンをキャプチャ
        currentScene = Application.loadedLevelName;

        // シーンルートオブジェクトを登録
        GameObject sceneManager = GameObject.FindGameObjectWithTag("SceneManager");
        // Tags are tried in a fixed order and the first hit wins, so a SceneManager-tagged root
        // takes priority over title, main frame or battle roots.
        if (sceneManager == null) {
            sceneManager = GameObject.FindGameObjectWithTag("TitleManager");
        }
        if (sceneManager == null) {
            sceneManager = GameObject.FindGameObjectWithTag("MainFrameManager");
        }
        if (sceneManager == null) {
            sceneManager = GameObject.FindGameObjectWithTag("BattleManager");
        }
        // A title root is left alone and a battle root only raises the frame rate; any other root,
        // including a MainFrameManager one, is stored under the loaded scene's name so later
        // switches can park and reuse it.
        if (sceneManager == null) {
            Debug.LogWarning("Colud not found SceneManagerObject");
		} else if (sceneManager.tag == "TitleManager") {
            // なにもしない
		} else if (sceneManager.tag == "BattleManager") {
            // Battleから起動したらリソースの読み込みが多いので余裕をもたせる
            Application.targetFrameRate = battleFPS;
		} else {
            // シーンオブジェクトを使いまわすために hash登録
            sceneObjectsHash[currentScene] = sceneManager;
            // 何もしないけど一応
            sceneManager.GetComponent<ISceneManager>().show(()=>{}, 0.01f, 1);
        }


		// プーリング用
        objectPool = new GameObject();
        objectPool.name = "ObjectPool";
        DontDestroyOnLoad(objectPool);


		// チュートリアルフラグ
		tutorialStep = (TutorialStepEnum)SaveManager.TutorialStep.load();

		// ゲームフラグ
        challengePopup = GameObject.FindGameObjectWithTag("ChallengePopupQueue").GetComponent<ChallengePopupQueue>();
		challengePopup.stopPopup();
	}

	// Update is called once per frame
	void Update () {
		// アンドロイドのバックボタンが押されたら
		if(Input.GetKeyDown(KeyCode.Escape)){
			// In Unity the Android back button arrives as KeyCode.Escape.
			this.pushedAndroidBackKey();
		}
	}

	// 全画面広告表示を X回に1回 表示する
	// 画面が消去された際に呼ばれるので、遷移せず動作継続する
	private bool showRandomCutinAD() {
		// The counter only advances when called, which backtoBattleScene does only after the
		// tutorial has ended and no level clear window is due.
		showADsCount++;
		if (showADsCount >= showADsNum){
			showADsCount = 0;
			ShowADsManager.Instance.showInterstitial();
			return true;
		}
        return false;
	}

	// シーン遷移 Title
	public void gotoTitleScene() {
		// Uses a full Application.LoadLevel rather than an additive load; nextScene is cleared in
		// the same call because no coroutine follows.
		if(!enableNextScene("Title")) return;
	    this.nextScene = true;
		hideBackGround();

		// 使いまわしはしない
		Application.LoadLevel("Title");
        this.nextScene = false;
	}

	// シーン遷移 StageSelect
	public void gotoStageSelectScene() {
		if (!enableNextScene("StageSelect"))return;
	    this.nextScene = true;
		showBackGround();

		// Mainframe込で初回loadの演出なので別処理に切替
		if(preScene == "Title") {
			loadAllSceneGotoStageSelect();
		} else {
			// 既に作成済みなら
			dispMainFrame();
			ShowADsManager.Instance.hideIcons();
			ShowADsManager.Instance.showBanner();
			AudioManager.Instance.fadeSwitchBGM(BGM_TAG.STAGE_SELECT, bgmFadeTime);
			// Passes stageNum as the show argument so StageSelect can open at the last chosen
			// stage.
			changeActiveScene("StageSelect", ()=>{}, stageNum);

	        // 報酬
	        if(! RewardManager.Instance.initializeFinished()) RewardManager.Instance.initialize();
	        RewardManager.Instance.checkResult();
		}

		AnalyticsManager.Instance.sendChangeScene("StageSelect");
	}

	// シーン遷移 Equip
	public void gotoEquipScene() {
		// Unlike the other menu scenes, equip hides the main frame and banner and uses its own
		// BGM.
		if (!enableNextScene("EquipAndStatus"))return;
	    this.nextScene = true;
		showBackGround();
		hideMainFrame();
		ShowADsManager.Instance.hideIcons();
		ShowADsManager.Instance.hideBanner();
		AudioManager.Instance.fadeSwitchBGM(BGM_TAG.EQUIP, bgmFadeTime);
		changeActiveScene("EquipAndStatus");

		AnalyticsManager.Instance.sendChangeScene("EquipAndStatus");
	}

	// シーン遷移 ShopEntrance
	public void gotoShopEntranceScene() {
		if (!enableNextScene("ShopEntrance"))return;
	    this.nextScene = true;
		showBackGround();
		dispMainFrame();
		ShowADsManager.Instance.hideIcons();
		ShowADsManager.Instance.showBanner();
		AudioManager.Instance.fadeSwitchBGM(BGM_TAG.STAGE_SELECT, bgmFadeTime);
		// Same setup as the menu scenes, plus a reward check after the switch has started.
		changeActiveScene("ShopEntrance");

		if(! RewardManager.Instance.initializeFinished()) RewardManager.Instance.initialize();
        RewardManager.Instance.checkResult();

        AnalyticsManager.Instance.sendChangeScene("ShopEntrance");
	}

	// シーン遷移 CoinShop
	public void gotoCoinShopScene() {
		if (!enableNextScene("CoinShop"))return;
	    this.nextScene = true;
		showBackGround();
		dispMainFrame();
		ShowADsManager.Instance.hideIcons();
		ShowADsManager.Instance.showBanner();
		AudioManager.Instance.fadeSwitchBGM(BGM_TAG.STAGE_SELECT, bgmFadeTime);
		changeActiveScene("CoinShop");

		AnalyticsManager.Instance.sendChangeScene("CoinShop");
	}

	// シーン遷移 ItemShop
	public void gotoItemShopScene() {
		// ItemShop leaves ad icons and banner in whatever state the previous scene set.
		if (!enableNextScene("ItemShop"))return;
	    this.nextScene = true;
		showBackGround();
		dispMainFrame();
		AudioManager.Instance.fadeSwitchBGM(BGM_TAG.STAGE_SELECT, bgmFadeTime);
		changeActiveScene("ItemShop");

		AnalyticsManager.Instance.sendChangeScene("ItemShop");
	}

	// シーン遷移 Option
	public void gotoOptionScene() {
		if (!enableNextScene("Option"))return;
	    this.nextScene = true;
		showBackGround();
		dispMainFrame();
		ShowADsManager.Instance.hideIcons();
		ShowADsManager.Instance.showBanner();
		AudioManager.Instance.fadeSwitchBGM(BGM_TAG.STAGE_SELECT, bgmFadeTime);
		changeActiveScene("Option");

		AnalyticsManager.Instance.sendChangeScene("Option");
	}

	// シーン遷移 Ranking
	public void gotoRankingScene() {
		if (!enableNextScene("Ranking"))return;
	    this.nextScene = true;
		showBackGround();
		dispMainFrame();
		ShowADsManager.Instance.hideIcons();
		ShowADsManager.Instance.showBanner();
		AudioManager.Instance.fadeSwitchBGM(BGM_TAG.STAGE_SELECT, bgmFadeTime);
		changeActiveScene("Ranking");

        AnalyticsManager.Instance.sendChangeScene("Ranking");
	}

    // シーン遷移 OtherLink
	public void gotoOtherLinkScene() {
		if (!enableNextScene("OtherLink"))return;
	    this.nextScene = true;
		showBackGround();
		dispMainFrame();
		ShowADsManager.Instance.hideIcons();
		ShowADsManager.Instance.showBanner();
		AudioManager.Instance.fadeSwitchBGM(BGM_TAG.STAGE_SELECT, bgmFadeTime);
		changeActiveScene("OtherLink");

		AnalyticsManager.Instance.sendChangeScene("OtherLink");
	}

	// シーン遷移 BattleStart
	public void gotoBattleStartScene(int stageNum) {

		// Accepted stages run from 1 to maxStageNum inclusive; any other value only logs an error
		// and nothing changes.
		if (stageNum < 1 || stageNum > StageDataManager.Instance.maxStageNum()) {
			Debug.LogError("Goto Battle Start Scene Error : stageNum unvalid [ " + stageNum + " ]");
			return;
		}
		if(inSwitchAnimation) return;
		if(!enableNextScene("BattleStartting")) return;

	    this.nextScene = true;
		// Holding the coroutine makes enableNextScene refuse other moves; changeActiveScene later
		// overwrites the field with its own coroutine, which resets it to null when done.
		this.activeCoroutine = StartCoroutine(_gotoBattleStartScene(stageNum));

		AnalyticsManager.Instance.sendChangeScene("BattleStartting");
	}
	/// <summary>
	/// The parameter is copied to the field so gotoBattleScene and the return to StageSelect use
	/// the same stage.
	/// </summary>
	private IEnumerator _gotoBattleStartScene(int stageNum) {
		this.stageNum = stageNum;

		bool cutinWait = true;
		ShowADsManager.Instance.showIcons();
		ShowADsManager.Instance.showBanner();
		battleStartCutin.showLoadingCut(()=>{
            cutinWait = false;
        });
        // Polls once per frame; the transition stays blocked until showLoadingCut invokes its
        // callback.
        while (cutinWait) { yield return 0; }

		hideBackGround();
		hideMainFrame();
		AudioManager.Instance.fadeOutBGM(bgmFadeTime);
		// The cut-in is hidden only in the callback, after the new scene's show animation has
		// finished, so it covers the swap.
		changeActiveScene("BattleStartting",()=>{
			battleStartCutin.hideLoadingCut();
		}, stageNum);
	}

	// BattleStart Sceneに戻る
	public void backtoBattleStartScene(){
		// The target name passed is StageSelect, so during the tutorial this move is allowed only
		// at the BattleWin step.
		if (!enableNextScene("StageSelect"))return;
	    this.nextScene = true;
		ShowADsManager.Instance.hideIcons();
		ShowADsManager.Instance.showBanner();

		this.activeCoroutine = StartCoroutine(_backtoBattleStartScene());
	}
	private IEnumerator _backtoBattleStartScene(){
		bool cutinWait = true;
		battleStartCutin.showLoadingCut(()=>{
            cutinWait = false;
        });
        while (cutinWait) { yield return 0; }

		showBackGround();
		dispMainFrame();
		ShowADsManager.Instance.hideIcons();
		ShowADsManager.Instance.showBanner();
		// fadeInBGM is used because BGM was faded out when BattleStartting was entered.
		AudioManager.Instance.fadeInBGM(BGM_TAG.STAGE_SELECT, bgmFadeTime);
		changeActiveScene("StageSelect", ()=>{
			battleStartCutin.hideLoadingCut();
		},
		(this.stageNum));
	}

	// シーン遷移 Battle
	public void gotoBattleScene() {
		if (!enableNextScene("Battle"))return;
	    this.nextScene = true;
		hideBackGround();
		hideMainFrame();
		ShowADsManager.Instance.hideIcons();
		ShowADsManager.Instance.showBanner();
		// The frame rate is raised before the battle scene starts loading.
		Application.targetFrameRate = battleFPS;

		AudioManager.Instance.fadeSwitchBGM(BGM_TAG.BATTLE, bgmFadeTime);
		// changeBattleScene does not store a coroutine, so only nextScene blocks further moves
		// until it finishes.
		changeBattleScene(stageNum);

		AnalyticsManager.Instance.sendChangeScene("Battle");
	}

	// Battle Sceneから戻る
	public void backtoBattleScene() {
		if (!enableNextScene("StageSelect"))return;
		this.nextScene = true;
		Application.targetFrameRate = targetFPS;

		this.activeCoroutine = StartCoroutine(_backtoBattleScene());
	}
	/// <summary>
	/// The background and main frame are shown first, then the cut-in is awaited, so the menu frame
	/// is back before the battle root is removed.
	/// </summary>
	private IEnumerator _backtoBattleScene() {
		showBackGround();
		dispMainFrame();
		ShowADsManager.Instance.hideIcons();
		ShowADsManager.Instance.showBanner();

		bool cutinWait = true;
		battleStartCutin.showLoadingCut(()=>{
            cutinWait = false;
        });
        while (cutinWait) { yield return 0; }

		// 戦闘中オブジェを削除
		GameObject obj = GameObject.FindGameObjectWithTag("BattleManager");
		// The battle root is destroyed rather than pooled; _changeBattleScene always loads Battle
		// fresh.
		Destroy(obj);
		AudioManager.Instance.fadeSwitchBGM(BGM_TAG.STAGE_SELECT, bgmFadeTime);

		// ステージクリア中ならステージマップへの通知
		int levelClear = -1;
		if (GameFlagState.Instance.getFlag(GameFlagEnum.FirstLevel1Cleared)) {
			levelClear = 1;
			GameFlagState.Instance.setFlag(GameFlagEnum.FirstLevel1Cleared, false);
		} else if (GameFlagState.Instance.getFlag(GameFlagEnum.FirstLevel2Cleared)) {
			levelClear = 2;
			GameFlagState.Instance.setFlag(GameFlagEnum.FirstLevel2Cleared, false);
		} else if (GameFlagState.Instance.getFlag(GameFlagEnum.FirstLevel3Cleared)) {
			levelClear = 3;
			GameFlagState.Instance.setFlag(GameFlagEnum.FirstLevel3Cleared, false);
		}

		// Runs after StageSelect's show animation. A level clear window takes priority; otherwise,
		// once the tutorial has ended, the review reminder is shown only when no interstitial was
		// shown.
		changeActiveScene("StageSelect",()=>{
			battleStartCutin.hideLoadingCut();	// カットイン終了

			if (levelClear != -1) {
				GameObject sceneObj = GameObject.FindGameObjectWithTag("SceneManager");
				StageSelectManager stageSelectMng = sceneObj.GetComponent<StageSelectManager>();
				stageSelectMng.dispLevelClearWindow(levelClear);
			} else if (tutorialStep == TutorialStepEnum.TutorialEnd
			&& !showRandomCutinAD()){
				ReviewReminder.Instance.reviewDisp();
			}
		}, (stageNum));

		// 初回チュートリアルステップ
		if (tutorialStep == TutorialStepEnum.BattleWin) {
			tutorialStep = TutorialStepEnum.WinHelp;
			SaveManager.TutorialStep.save(tutorialStep);

			startFistWinTutorial();
		}

		// 各種保存
        PlayerDataManager.Instance.dataSave();
		WeaponDataManager.Instance.dataSave();
		ItemManager.Instance.dataSave();
		HealthManager.Instance.dataSave();
		StageDataManager.Instance.dataSave();
        GameFlagState.Instance.dataSave();
	}


	/* ---------------------------
	 * シーン遷移制御
	 * - 遷移エフェクトは シーン側で実装する
	 * -------------------------*/

	// シーン遷移出来るかどうか
	private bool enableNextScene(string nextSceneName){
		// Refuses while a move, animation or tracked coroutine is running, and refuses the current
		// scene, e.g. StageSelect to StageSelect returns false.
		if(this.nextScene) return false;
		if(inSwitchAnimation) return false;
		if(currentScene == nextSceneName) return false;
		if(activeCoroutine != null) return false;

		// チュートリアル中制御
		if (tutorialStep != TutorialStepEnum.TutorialEnd) {
			if (nextSceneName == "Title") {
				// 起動時の Title
			} else if (currentScene == "Title" && nextSceneName == "StageSelect") {
				// Titleから StageSelectは 飛ばない
			} else if (tutorialStep == TutorialStepEnum.WaitBattleStart && nextSceneName == "BattleStartting") {
				// 敵情報見せ画面前
			} else if (tutorialStep == TutorialStepEnum.WaitBattleStart && nextSceneName == "Battle") {
				// 戦闘
			} else if (tutorialStep == TutorialStepEnum.BattleWin && nextSceneName == "StageSelect") {
				// ステージクリア画面
			} else {
				return false;
			}
		}

		// シーン変更
	    preScene = currentScene;
		currentScene = nextSceneName;

		return true;
	}



	// 背景画像を準備・表示
	private void showBackGround() {
		if(backGroundImage==null){
		    GameObject backRoot = GameObject.FindGameObjectWithTag("BackGUIRoot").gameObject;
		    backGroundImage = NGUITools.AddChild(backRoot, backImagePrefab);
		    // Zero anchor offsets stretch the sprite to BackGUIRoot, and depth -1 puts it under
		    // widgets at depth 0 or above.
		    backGroundImage.GetComponent<UISprite>().SetAnchor(backRoot,0,0,0,0);
		    backGroundImage.GetComponent<UISprite>().depth = -1;
		}else{
			backGroundImage.SetActive(true);
		}
	}

	// 背景画像を非表示
	private void hideBackGround() {
		if(backGroundImage!=null){
			backGroundImage.SetActive(false);
		}
	}

	// MainFrame表示
	public void dispMainFrame() {
		// Calls during a main frame animation are dropped, not queued, e.g. dispMainFrame in the
		// same frame as hideMainFrame does nothing because the hide coroutine has already set the
		// flag.
		if(inMainFrameAnimation) return;
		StartCoroutine(_dispMainFrame());
	}
	private IEnumerator _dispMainFrame() {
		inMainFrameAnimation = true;
		GameObject mainFrameObj = null;

		// 初回は次シーンObject待つ周辺で呼ばれるので
		mainFrameObj = GameObject.FindGameObjectWithTag("MainFrameManager");
        if (mainFrameObj != null) {
            sceneObjectsHash["MainFrame"] = mainFrameObj;
        } else {
            mainFrameObj = activateSceneInObjectPool("MainFrame");
            if (mainFrameObj == null) {
                // An additive load finishes on the next frame, so the tag search waits one frame.
                Application.LoadLevelAdditive("MainFrame");
                yield return 0;
                mainFrameObj = GameObject.FindGameObjectWithTag("MainFrameManager");
                sceneObjectsHash["MainFrame"] = mainFrameObj;
            }
        }

		inSwitchAnimation = true;
		mainFrameObj.GetComponent<ISceneManager>().show(()=>{
			inSwitchAnimation = false;
		}, switchAnimeTime, 0);
		while(inSwitchAnimation) yield return 0;

		inMainFrameAnimation = false;
	}

	// MainFrame非表示
	public void hideMainFrame() {
		if(inMainFrameAnimation) return;
		StartCoroutine(_hideMainFrame());
	}
	private IEnumerator _hideMainFrame() {
		inMainFrameAnimation = true;

		GameObject mainFrameObj = GameObject.FindGameObjectWithTag("MainFrameManager");
		if (mainFrameObj != null) {
			// プール時は親指定でシーンから消す
			mainFrameObj.transform.parent = objectPool.transform;

			inSwitchAnimation = true;
			mainFrameObj.GetComponent<ISceneManager>().hide(()=>{
				inSwitchAnimation = false;
			}, switchAnimeTime);
			while(inSwitchAnimation) yield return 0;
			Debug.Log("hide MainFrame");
		}

		inMainFrameAnimation = false;
	}

    // シーン切替
    //  シーンロード完了しなかったり、ロード完了後に Object出来ないことなどが多発していたので全ページロードして切替仕様
    private void loadNewScene(string sceneName) {
        StartCoroutine(_loadNewScene(sceneName));
    }
    private IEnumerator _loadNewScene(string sceneName) {
        // Replaces the whole scene; after one frame all parked roots are destroyed and the hash is
        // cleared, so nothing from earlier scenes can be reused.
        Application.LoadLevel(sceneName);
        yield return 0;

        // Object入れ替えリセット
        sceneObjectsHash.Clear();
        foreach(Transform child in objectPool.transform){
            Destroy(child.gameObject);
        }

		// シーンオブジェクトを使いまわすために HashManage
        GameObject sceneObj = GameObject.FindGameObjectWithTag("SceneManager");
		// If the scene has no SceneManager-tagged root, null is stored, and later lookups treat
		// that entry as absent and remove it.
		sceneObjectsHash[sceneName] = sceneObj;
    }

    // シーン切替
	private void changeActiveScene(string sceneName, Action callback = null, int arg=0) {
		// ゲームフラグ
        challengePopup.stopPopup();

		// Popups are stopped before the swap and resumed by the coroutine at its end.
		this.activeCoroutine = StartCoroutine(_changeActiveScene(sceneName, callback, arg));
	}
    private IEnumerator _changeActiveScene(string sceneName, Action callback = null, int arg=0) {
		// Stays true through hiding and showing, so enableNextScene refuses moves for the whole
		// swap.
		inSwitchAnimation = true;
		bool waitAnimation = false;

		// 古いシーンを消してオブジェクトプールに保存
		GameObject[] currentSceneObj = GameObject.FindGameObjectsWithTag("SceneManager");
		// Requires a non-empty currentScene; each active SceneManager root is parked under the
		// pool and asked to hide.
		if (currentSceneObj != null && currentScene.Length > 0) {
            // activeなオブジェクト全て隠す
            foreach(GameObject obj in currentSceneObj){
                if (!obj.activeSelf) continue;
                // One flag serves all hidden roots, so the wait ends on the first hide callback to
                // arrive.
                waitAnimation = true;
				obj.transform.parent = objectPool.transform;  //オブジェクトプールに親を指定して非表示に

				// 古いシーンのUIを非表示[hide animeあったら中で表示]
				obj.GetComponent<ISceneManager>().hide(()=>{
    				waitAnimation = false;
                }, switchAnimeTime);

				Debug.Log("hide activescene to ObjectPool(" + obj.name + ")");
            }
            while (waitAnimation) { yield return 0; }
		}

		// 新しいシーンを表示
		// オブジェクトプールにあるならそこから出す
		GameObject nextSceneObj = activateSceneInObjectPool(sceneName);

		if(nextSceneObj != null){
			Debug.Log("change activescene from ObjectPool(" + sceneName + ")");
		}else{
	        Application.LoadLevelAdditive(sceneName);
	        yield return 0;

			// 前シーンを上書きして登録
	        nextSceneObj = GameObject.FindGameObjectWithTag("SceneManager");
			sceneObjectsHash[sceneName] = nextSceneObj; 

			Debug.Log("change activescene create New Object (" + sceneName + ")");
		}

        // 新しいシーンのUIを表示
		waitAnimation = true;
		nextSceneObj.GetComponent<ISceneManager>().show(()=>{
			waitAnimation = false;
        }, switchAnimeTime, arg);
		while (waitAnimation) { yield return 0; }
        inSwitchAnimation = false;

		// カットインから遷移した場合コールバック呼び出し
		if(callback!=null){
			// The callback runs after the show animation and after inSwitchAnimation is cleared.
			callback();
		}

		// 遷移直後の遷移抑制（遷移可能処理で判断しているので、次フレームで）
		yield return 0;
		this.nextScene = false;
		this.activeCoroutine = null;

    	// ゲームフラグ
		challengePopup.resumePopup();
    }

    // シーン切替（バトル用）
	private void changeBattleScene(int stageNum) {

		// ゲームフラグ
        challengePopup.stopPopup();
		StartCoroutine(_changeBattleScene(stageNum));
	}
    private IEnumerator _changeBattleScene(int stageNum) {
		// 古いシーンを 削除
		GameObject[] currentSceneObj = GameObject.FindGameObjectsWithTag("SceneManager");
		if (currentSceneObj != null && currentScene.Length > 0) {
			// activeなオブジェクト全て隠して
			foreach(GameObject obj in currentSceneObj){
                if (!obj.activeSelf) continue;
				obj.transform.parent = objectPool.transform;  //オブジェクトプールに親を指定して非表示に

				// 古いシーンのUIを非表示[hide animeあったら中で表示]
				obj.GetComponent<ISceneManager>().hide(()=>{}, switchAnimeTime);
				Debug.Log("hide activescene to ObjectPool(" + obj.name + ")");
            }
		}

		// 新しいシーンを表示（Battleのバリエーションはなし）
        Application.LoadLevelAdditive("Battle");
        yield return 0;
		// The Battle scene must provide a BattleManager-tagged root, which gets the stage number
		// after one frame of loading.
		BattleManager battleMng = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
		battleMng.init(stageNum);

		yield return 0;
		// nextScene is cleared a frame after init, in line with the delay in _changeActiveScene.
		this.nextScene = false;

    	// ゲームフラグ
		challengePopup.resumePopup();
    }

	// すべてのシーン読み込んでスタートする
	private void loadAllSceneGotoStageSelect () {
		StartCoroutine(_loadAllSceneGotoStageSelect());
	}
	private IEnumerator _loadAllSceneGotoStageSelect () {
    	// Set again here because this coroutine runs the entire title-exit sequence.
    	nextScene = true;

		// カットインが終わるのを待つ
		bool cutinWait = true;
		titleCutin.showLoadingCut(()=>{
            cutinWait = false;
        });
        while (cutinWait) { yield return 0; }

		// 全シーンをロードも AddScene
    	string[] loadScenes = {
			"MainFrame",
		    "EquipAndStatus",
		    "ShopEntrance",
		    "CoinShop",
		    "ItemShop",
		    "BattleStartting",
		};
        // Replaces the title scene and clears the pool, then waits one frame before preloading.
        loadNewScene("MainFrame");
		yield return 0;

        for(int i = 0; i < loadScenes.Length; i++ ) {
            string name = loadScenes[i];
            // Entries with a live root are skipped; an entry holding a null or destroyed object is
            // removed and that scene is loaded again.
            if (sceneObjectsHash.ContainsKey(name)) {
                // ObjectPool削除されたのも含む
                if (sceneObjectsHash[name] != null) continue;
                sceneObjectsHash.Remove(name);
            }

            var asyncOP = Application.LoadLevelAdditiveAsync(name);
			// Waits for the asynchronous load and one more frame before the root is searched by
			// tag.
			yield return asyncOP;
			yield return 0;

			// シーンごとのルートオブジェクトを ObjectPoolにいれる
			GameObject newSceneObj = GameObject.FindGameObjectWithTag("SceneManager");
			if (newSceneObj == null) {
				newSceneObj = GameObject.FindGameObjectWithTag("MainFrameManager");
			}
			if (newSceneObj == null) {
				Debug.LogError("Cannot found PreLoadSceneManager " + name);
			}
			sceneObjectsHash[name] = newSceneObj; 
			// Deactivated and parked, the preloaded root stays hidden until
			// activateSceneInObjectPool brings it back.
			newSceneObj.SetActive(false);
			newSceneObj.transform.parent = objectPool.transform;

			Debug.Log("preload scene object (" + name +") " + newSceneObj.name);
		}

		// アニメーションなしで MainFrame 外見表示
		yield return 0;
		// dispMainFrame finds the preloaded MainFrame root in the pool.
		dispMainFrame();

		// シーンを番号で呼び出しStage1を指定
		// ヘッダの初期化[出力計算に必要]
		changeActiveScene("StageSelect", ()=>{}, 1);
        // Waits one switch duration rather than the callback before starting the BGM and removing
        // the cut-in.
        yield return new WaitForSeconds(switchAnimeTime);

		// 選択音が鳴らないように待ってからBGM流す
		AudioManager.Instance.fadeSwitchBGM(BGM_TAG.STAGE_SELECT, bgmFadeTime);
		ShowADsManager.Instance.hideIcons();
		ShowADsManager.Instance.showBanner();
		titleCutin.hideLoadingCut();	// カットイン終了
		yield return 0;

		// シーン遷移抑制
		nextScene = false;

		// Title抜けたので
		if(tutorialStep == TutorialStepEnum.FirstHelp ||
			tutorialStep == TutorialStepEnum.TutorialBegin){
			// A new player in FirstHelp or TutorialBegin gets the tutorial; others get the login
			// bonus check.
			startFistPlayTutorial();
		} else {
			// ログインボーナスチェック
			SS_LoginBonus.Instance.show();
		}

		// CoinShop立ち上げ
		CoinPurchaseManager.Instance.coinshopStart();

		// Title使ってたボタン音とかも勝手に流れ出すのを防ぐ
		yield return new WaitForSeconds(bgmFadeTime*2);
		// With bgmFadeTime 1.0 this waits 2 seconds plus a frame before the title clip is
		// unloaded.
		yield return 0;
		AudioManager.Instance.unloadBGM(BGM_TAG.TITLE);	// Titleクリップ解放

		// 報酬
		if(! RewardManager.Instance.initializeFinished()) RewardManager.Instance.initialize();
        RewardManager.Instance.checkResult();

    	// ゲームフラグ
		challengePopup.resumePopup();
    }

    // 初回起動チュートリアル開始
	public void startFistPlayTutorial () {

		// チュートリアル進行
		tutorialStep = TutorialStepEnum.FirstHelp;
		// Saved at once so the step persists even if the help sequence is interrupted.
		SaveManager.TutorialStep.save(tutorialStep);

		// 中古品武器所持
		PlayerDataManager.Instance.changeWeapon(0, WeaponTypeEnum.MachineGun_A);
		PlayerDataManager.Instance.changeWeapon(1, WeaponTypeEnum.None);
		PlayerDataManager.Instance.changeWeapon(2, WeaponTypeEnum.None);

		// Each help window's close callback opens the next: FirstHelp1, FirstHelp2, FirstHelp3,
		// then help3Finish.
		HelpWindow.Instance.disp(
			HelpEnum.FirstHelp1,
			help1Finish
		);
	}
	private void help1Finish () {
		HelpWindow.Instance.disp(
			HelpEnum.FirstHelp2,
			help2Finish
		);
	}
	private void help2Finish () {
		HelpWindow.Instance.disp(
			HelpEnum.FirstHelp3,
			help3Finish
		);
	}
	private void help3Finish () {
		// チュートリアル進行
		tutorialStep = TutorialStepEnum.WaitBattleStart;
		SaveManager.TutorialStep.save(tutorialStep);
	}
	private void startFistWinTutorial () {
		// チュートリアル終了
		tutorialStep = TutorialStepEnum.TutorialEnd;
		SaveManager.TutorialStep.save(tutorialStep);
		GameFlagState.Instance.setFlag(GameFlagEnum.FistPlay, true);

		StartCoroutine(_startFistWinTutorial());
	}
	private IEnumerator _startFistWinTutorial () {
		bool dispEnd = false;
		HelpWindow.Instance.disp(
			HelpEnum.FirstWinHelp,
			()=>{
				dispEnd = true;
			}
		);
		// Polls each frame until the help window closes, then runs the login bonus check.
		while (!dispEnd) {
			yield return 0;
		}

		// ログインボーナスチェック
		SS_LoginBonus.Instance.show();
	}



	// ---------------------------
	// 補助メソッド
	// -------------------------

	// シーンをオブジェクトプールから探して配置
	private GameObject activateSceneInObjectPool(string sceneName) {

		// Returns a live root reactivated and moved back to the top of the hierarchy; a stale
		// entry is removed and null returned, as it is when the name is absent.
		if (sceneObjectsHash.ContainsKey(sceneName)){
            GameObject obj = sceneObjectsHash[sceneName];
            if (obj != null) {
                obj.SetActive(true);
                obj.transform.parent = null;

                return obj;
            }
            // ObjectPoolから削除されたObjは削除しておく
            sceneObjectsHash.Remove(sceneName);
        }

		return null;
	}

	// アンドロイドのバックボタンが押された際の挙動
	private void pushedAndroidBackKey() {
		// Back key handling stops at the first match: title exit view, heal window, level-up
		// window, help window, battle handler, then the current scene's handler.
		if (GameObject.FindGameObjectWithTag("TitleManager") != null) {
			if(ShowADsManager.Instance != null){
                ShowADsManager.Instance.showFinishView();
			}
			return;
		}
		if (GameObject.FindGameObjectWithTag("MainFrameManager") != null) {
			MainFrameManager mainFrameManager = GameObject.FindGameObjectWithTag("MainFrameManager").GetComponent<MainFrameManager>();
			if (mainFrameManager.isShowHealWindow()) {
				mainFrameManager.healWindowBtnCancel();
				return;
			}
		}

		// Help更新
    	if (LvUpWindow.Instance.isShowWindow()) {
			LvUpWindow.Instance.hide();
			return;
		}
		if (HelpWindow.Instance.isShowHelp()) {
			HelpWindow.Instance.hide();
			return;
		}

		// Back時の シーン遷移
		if (currentScene == "Battle") {
            GameObject sceneManager= GameObject.FindGameObjectWithTag("BattleManager");
            if (sceneManager!=null) {
                BattleManager battleManager = sceneManager.GetComponent<BattleManager>();
                battleManager.androidBackKey();
                return;
            }
		}
		// Skipped for an empty or Title scene, and silently ends if no SceneManager root or
		// ISceneManager component is found.
		if (currentScene != string.Empty && currentScene != "Title") {
			GameObject sceneManager= GameObject.FindGameObjectWithTag("SceneManager");
			if(sceneManager == null) return;

			ISceneManager sm = sceneManager.GetComponent<ISceneManager>();
			if(sm == null) return;

			sm.androidBackKeyPushed();
		}
	}

	private void OnApplicationPause(bool pause) {
	}

}

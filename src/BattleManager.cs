/*
 * Runs one stage's battle. `init` does the setup: it picks the background, sets up the player and
 * enemy nests, and reads the stage's battle type. It also lifts the footer UI above the ad banner
 * and sets the time scale, then shows tutorial help or the start telop, whose end sets
 * `battleStart`. `Update` then counts `battleTime`, raises BGM speed as total player HP falls, and
 * checks for victory (no active enemy nest, with tournament stages bringing in the next nest
 * instead) or defeat (no HP or no attack weapon left). `playerWin` and `playerLose` set
 * `battleEnd` once and start coroutines that record the result, roll a weapon drop and fill the
 * result windows. The button handlers then lead through the weapon windows back to
 * `GameController.backtoBattleScene`.
 */
using UnityEngine;
using System.Collections;

public class BattleManager : MonoBehaviour {
	[Heading("デバッグ")]
	[SerializeField] private string _hoge0;
	/// <summary>
	/// Stage passed to `init` by `Start`, which happens only in a debug build entered with an empty
	/// `preScene`.
	/// </summary>
	[SerializeField] private int debugStageNum = 1;

	[Heading("背景")]
	[SerializeField] private string _hoge1;
	/// <summary>
	/// `init` shows `back1` for stages up to 19, `back2` for 20 to 38 and `back3` above that;
	/// `videoShareButtonTouched` uses the same bands for the posted level.
	/// </summary>
	[SerializeField] private SpriteRenderer backImageRender;
	[SerializeField] private Sprite back1;
	[SerializeField] private Sprite back2;
	[SerializeField] private Sprite back3;

	[Heading("コントローラ")]
	[SerializeField] private string _hoge2;
	/// <summary>
	/// `Update` and `_playerWin` add HP and `maxHP` over every entry, so the player's health is
	/// judged as one team total.
	/// </summary>
	[SerializeField] private BB_PlayerNestControl[] playerNestCtrl;
	/// <summary>
	/// In tournament stages `Update` increments `battleCount` and then activates
	/// `enemyNestCtrl[battleCount]`, so entries after the first are the later opponents in order.
	/// </summary>
	[SerializeField] private BB_EnemyNestControl[] enemyNestCtrl;

	[Heading("テロップ")]
	[SerializeField] private string _hoge4;
	[Label("スタートテロップ")][SerializeField] private GameObject	startTelop;

	[Heading("BGM")]
	[SerializeField] private string _hoge8;
	[Label("BGMフェードイン・アウト時間")][SerializeField] private float	bgmFadeTime = 2.0f;
	/// <summary>
	/// Overwritten by `init`; used for the clear, fail, drop, hint and video-share lookups.
	/// </summary>
	[SerializeField] private int stageNum = 1;

	[Heading("ゲームスピード")]
	[SerializeField] private string _hoge9;
	/// <summary>
	/// `gameSpeedChange` toggles `Time.timeScale` between these two; retire and both results set it
	/// back to 1.0.
	/// </summary>
	[Label("通常スピード")][SerializeField] private float defaultSpeed = 1.0f;
	[Label("高速スピード")][SerializeField] private float fasterSpeed = 2.0f;

	[Heading("Window")]
	[SerializeField] private string _hoge5;
	[Label("ポーズウィンドウ")][SerializeField] private GameObject	pauseWindow;
	[Label("リタイア確認ウィンドウ")][SerializeField] private GameObject	retireConfirmWindow;
	[Label("Winウィンドウ")][SerializeField] private BattleWinWindow	winWindow;
	[Label("Loseウィンドウ")][SerializeField] private BattleLoseWindow	loseWindow;
	[Label("武器獲得ウィンドウ")][SerializeField] private GetWeaponWindow	getWeaponWindow;
	[Label("武器選択ウィンドウ")][SerializeField] private SelectWeaponWindow	selectWeaponWindow;
	/// <summary>
	/// Seconds the win and lose coroutines wait before computing results; `playerWin` and
	/// `playerLose` set the time scale to 1.0 first, so this is real seconds.
	/// </summary>
	[Label("勝ち負け表示待ち時間")][SerializeField] private float winloseWaitTime = 3.0f;

	[Heading("バトル情報")]
	[SerializeField] private string _hoge7;
	/// <summary>
	/// `battleStart` becomes true only when the start telop finishes; `battleEnd` is set by
	/// `playerWin` or `playerLose` and blocks a second result as well as pause and retire.
	/// </summary>
	public	bool					battleStart	= false;
	public	bool					battleEnd	= false;
	/// <summary>
	/// Adds the scaled `Time.deltaTime`, so at `fasterSpeed` 2.0 it grows two seconds per real
	/// second.
	/// </summary>
	[SerializeField] private float	battleTime	= 0.0f;
	/// <summary>
	/// Set at the end of `init`'s core setup; `Update`, pause and retire do nothing while it is
	/// false.
	/// </summary>
	private	bool					initialized	= false;
	[SerializeField] private UIWidget[] headerUI;
	[SerializeField] private UIWidget[] footerUI;

	[SerializeField] private StageBattleTypeEnum battleType;
	/// <summary>
	/// Index of the current enemy nest in tournament stages; `init` resets it to 0.
	/// </summary>
	[SerializeField] private int battleCount;

	/// <summary>
	/// Only set two seconds after the win window opens; `videoShareButtonTouched` posts it.
	/// </summary>
	private int score;

	[Heading("BGMPテンポアップ")]
	[SerializeField] private string _hoge10;
	/// <summary>
	/// Fractions of total player HP below which `Update` raises BGM speed to 1.25 and then 1.5;
	/// `bgmPitchUp1` and `bgmPitchUp2` let each step happen once per battle.
	/// </summary>
	[Label("テンポ1アップHP%")][SerializeField] private float bmpPitch1 = 0.40f;
	[Label("テンポ2アップHP%")][SerializeField] private float bmpPitch2 = 0.20f;
	private bool bgmPitchUp1;
	private bool bgmPitchUp2;

	/// <summary>
	/// True when the dropped type was not owned yet; `_playerWin` then grants the weapon at once,
	/// so `getWeaponButtonTouched` leaves without the select window.
	/// </summary>
	private bool firstGetWeapon;
	/// <summary>
	/// Stays null when the stage drops nothing or a heal type; `winButtonTouched` uses it to choose
	/// between the weapon window and leaving.
	/// </summary>
	private EquipWeaponData newWeapon;

	/// <summary>
	/// Executed as the last step of `init`, after the time scale and the telop or tutorial have
	/// been started.
	/// </summary>
	public	MyEventDelegate initializeEvent = new MyEventDelegate();

	public void init(int stageNum)
	{
		// Example: stage 19 gets `back1`, stage 20 `back2`, stage 39 `back3`.
		if (stageNum <= 19)
		{
			backImageRender.sprite = back1;
		}
		else if (stageNum <= 38)
		{
			backImageRender.sprite = back2;
		}
		else
		{
			backImageRender.sprite = back3;
		}

		GetComponent<BB_InitializeCharactor>().initializePlayer(playerNestCtrl);
		GetComponent<BB_InitializeCharactor>().initializeEnemy(enemyNestCtrl, stageNum);

		battleType = Singleton<StageDataManager>.Instance.getStageData(stageNum).battleType;
		battleCount = 0;

		this.stageNum = stageNum;

		initialized		= true;

		// Both anchors move up by the same banner height, so each footer widget keeps its size and
		// only shifts position.
		var bannerHeight = Singleton<ShowADsManager>.Instance.getBannerHeight();
		foreach (var ui in footerUI)
		{
			ui.topAnchor.absolute		+= bannerHeight;
			ui.bottomAnchor.absolute	+= bannerHeight;

			ui.UpdateAnchors();
			ui.ResetAnchors();
		}

		// The faster speed needs both the saved speed-up setting and the option switch to be on.
		if (SaveManager.BattleSpeedUp.load() && Singleton<OptionManager>.Instance.BattleSpeedOn)
		{
			Time.timeScale = fasterSpeed;
		}
		else
		{
			Time.timeScale = defaultSpeed;
		}

		// After the tutorial the telop starts at once; during it `_startBattleTutorial` shows two
		// help pages first, and `battleStart` still waits for the telop.
		if (Singleton<GameController>.Instance.tutorialStep == TutorialStepEnum.TutorialEnd)
		{
			dispStartTelop();
		}
		else
		{
			StartCoroutine(_startBattleTutorial());
		}

		initializeEvent.execute();
	}

	private IEnumerator _startBattleTutorial()
	{
		// Each help page is shown by polling a local flag every frame until the help window's
		// close callback clears it, so `BattleHelp2` appears only after `BattleHelp1` is closed.
		yield return new WaitForSeconds(1.0f);
		{
			bool dispHelp = true;
			Singleton<HelpWindow>.Instance.disp(HelpEnum.BattleHelp1, () =>
				{
					dispHelp = false;
				});
			while (dispHelp) yield return 0;
		}

		{
			bool dispHelp = true;
			Singleton<HelpWindow>.Instance.disp(HelpEnum.BattleHelp2, () =>
				{
					dispHelp = false;
				});
			while (dispHelp) yield return 0;
		}

		yield return new WaitForSeconds(1.0f);
		dispStartTelop();
	}

	public BB_PlayerNestControl[] getPlayerNestControl()
	{
		return(playerNestCtrl);
	}
	public BB_EnemyNestControl[] getEnemyNestControl()
	{
		return(enemyNestCtrl);
	}

	/// <summary>
	/// Back closes the pause window if it is open, else cancels an open retire prompt, else asks to
	/// retire, which applies the retire guards itself.
	/// </summary>
	public void androidBackKey()
	{
		if (pauseWindow.activeSelf)
		{
			resumeButtonTouched();
			return;
		}
		if (retireConfirmWindow.activeSelf)
		{
			retireCancelButtonTouched();
			return;
		}

		retireButtonTouched();
	}

	public void pauseButtonTouched()
	{
		// Pause is refused before `init`, after a result, and during the tutorial.
		if(!initialized){return;}
		if(battleEnd){return;}
		if (Singleton<GameController>.Instance.tutorialStep != TutorialStepEnum.TutorialEnd) return;

		if (pauseWindow.activeSelf)
		{
			return;
		}
		pauseWindow.SetActive(true);
	}

	public void resumeButtonTouched()
	{
		pauseWindow.SetActive(false);
	}

	public void retireButtonTouched()
	{
		if (!initialized)
		{
			return;
		}
		if (battleEnd)
		{
			return;
		}
		if (Singleton<GameController>.Instance.tutorialStep != TutorialStepEnum.TutorialEnd) return;

		// Opening the confirm window also hides the pause window, so only one of them is shown.
		if (retireConfirmWindow.activeSelf)
		{
			return;
		}
		pauseWindow.SetActive(false);
		retireConfirmWindow.SetActive(true);
	}

	public void retireConfirmButtonTouched()
	{
		// Leaving the battle restores normal time and BGM speed, clears used-item data and ends
		// recording before switching scene.
		Time.timeScale = 1.0f;
		Singleton<AudioManager>.Instance.changeBGMSpeed(1.0f);
		Singleton<ItemManager>.Instance.resetUseItemData();
		Singleton<AudioManager>.Instance.resetBGMSpeed();
		Singleton<LobiService>.Instance.recEnd();
		Singleton<GameController>.Instance.backtoBattleScene();
	}

	public void retireCancelButtonTouched()
	{
		retireConfirmWindow.SetActive(false);
	}

	public void winButtonTouched()
	{
		// Ignored while recording is still capturing, which lasts until two seconds after the win
		// window appears.
		if(Singleton<LobiService>.Instance.isRecCapturing()) return;

		if (newWeapon != null)
		{
			getWeaponWindow.init(newWeapon);
			winWindow.gameObject.SetActive(false);
		}
		else
		{
			Singleton<ItemManager>.Instance.resetUseItemData();
			Singleton<AudioManager>.Instance.resetBGMSpeed();
			Singleton<GameController>.Instance.backtoBattleScene();
		}
	}

	public void loseButtonTouched()
	{
		if(Singleton<LobiService>.Instance.isRecCapturing()) return;

		Singleton<ItemManager>.Instance.resetUseItemData();
		Singleton<AudioManager>.Instance.resetBGMSpeed();

		// Only the lose path raises the `BattleLose` flag before leaving.
		Singleton<GameFlagState>.Instance.setFlag(GameFlagEnum.BattleLose, true);
		Singleton<GameController>.Instance.backtoBattleScene();
	}

	public void getWeaponButtonTouched()
	{
		// During the tutorial this marks the `BattleWin` step and leaves at once; `_playerWin` has
		// already granted the weapon in that case.
		if (Singleton<GameController>.Instance.tutorialStep != TutorialStepEnum.TutorialEnd)
		{
			Singleton<GameController>.Instance.tutorialStep = TutorialStepEnum.BattleWin;
			Singleton<GameController>.Instance.backtoBattleScene();
			return;
		}

		if (firstGetWeapon)
		{
			Singleton<ItemManager>.Instance.resetUseItemData();
			Singleton<AudioManager>.Instance.resetBGMSpeed();
			Singleton<GameController>.Instance.backtoBattleScene();
		}
		else
		{
			// For an owned type, the select window compares the currently equipped weapon of that
			// type with the drop.
			var oldWeapon	= Singleton<WeaponDataManager>.Instance.getEquipWeaponData(newWeapon.type);
			selectWeaponWindow.init(oldWeapon, newWeapon);
			getWeaponWindow.gameObject.SetActive(false);
		}
	}

	public void selectOldWeaponButtonTouched()
	{
		// Keeping the old weapon simply drops `newWeapon`; only `selectNewWeaponButtonTouched`
		// calls `getNewWeapon`.
		Singleton<AudioManager>.Instance.playSE(SE_TAG.WIN_WEAPON_GET);

		Singleton<ItemManager>.Instance.resetUseItemData();
		Singleton<AudioManager>.Instance.resetBGMSpeed();
		Singleton<GameController>.Instance.backtoBattleScene();
	}

	public void selectNewWeaponButtonTouched()
	{
		Singleton<AudioManager>.Instance.playSE(SE_TAG.WIN_WEAPON_GET);

		Singleton<ItemManager>.Instance.resetUseItemData();
		Singleton<AudioManager>.Instance.resetBGMSpeed();
		Singleton<WeaponDataManager>.Instance.getNewWeapon(newWeapon);
		Singleton<GameController>.Instance.backtoBattleScene();
	}

	public void videoShareButtonTouched()
	{
		if (!Singleton<OptionManager>.Instance.BattleRecOn) return;
		if(Singleton<LobiService>.Instance.isRecCapturing()) return;
		var stageData	= Singleton<StageDataManager>.Instance.getStageData(stageNum);

		// Example: stage 25 passes `stageNum > 19` but not `> 38`, so "LV 2" is posted.
		var lv = 1;
		if (stageNum > 19) { lv = 2; }
		if (stageNum > 38) { lv = 3; }

		//打ったやつのレベル
		Singleton<LobiService>.Instance.recPostView(stageData.charName + " LV " + lv, stageData.charName + "を倒して" + score + "点とったッピ！", score, string.Empty);
	}

	public void viewPlayVideos()
	{
		if(Singleton<LobiService>.Instance.isRecCapturing()) return;
		Singleton<LobiService>.Instance.openPlayVideos();
	}

	public bool gameSpeedChange()
	{
		// Returns true when it switches to `fasterSpeed`; any other current scale, including 1.0
		// after a result, switches to `defaultSpeed` and returns false.
		if (Time.timeScale == defaultSpeed)
		{
			Time.timeScale = fasterSpeed;
			return true;
		}
		Time.timeScale = defaultSpeed;
		return false;
	}

	private void dispStartTelop()
	{
		//録画開始
		if(Singleton<LobiService>.Instance.isRecSupported() && Singleton<OptionManager>.Instance.BattleRecOn)
		{
			// Recording starts only when supported and enabled in options; the win and lose
			// coroutines end it.
			Singleton<LobiService>.Instance.recBegin(Singleton<GameController>.Instance.recBattleWithMic);
		}

		StartCoroutine(_dispStartTelop());
	}

	private IEnumerator _dispStartTelop()
	{
		var waiting = true;
		startTelop.GetComponent<BB_IBattleTelop>().show(() =>
			{
				waiting = false;
			});
		while (waiting)
		{
			yield return 0;
		}

		// Set only after the telop's show callback fires, so `Update` does not count time or check
		// results during the telop.
		battleStart = true;
	}

	public void playerWin()
	{
		// `battleEnd` makes this run once; later calls from `Update` or elsewhere return here.
		if(battleEnd){return;}

		Debug.Log("============= Player is Win ==============");

		battleEnd = true;

		Time.timeScale = 1.0f;
		Singleton<AudioManager>.Instance.changeBGMSpeed(1.0f);
		
		// BGM停止
		Singleton<AudioManager>.Instance.fadeOutBGM(bgmFadeTime);

		// Uses the object tagged `ChallengePopupQueue` in the scene to stop challenge popups
		// during the result.
		GameObject.FindGameObjectWithTag("ChallengePopupQueue").GetComponent<ChallengePopupQueue>().stopPopup();

		StartCoroutine(_playerWin());
	}

	private IEnumerator _playerWin()
	{
		pauseWindow.gameObject.SetActive(false);
		retireConfirmWindow.gameObject.SetActive(false);

		// 勝利/敗北表示までの時間
		yield return new WaitForSeconds(winloseWaitTime);

		// HP割合を算出
		var	maxHP = 0.0f;
		// Only positive HP and `maxHP` values are added, e.g. nests at 30/100 and 0/80 give
		// 30/180, about 0.16 after truncation.
		var hp = 0.0f;
		foreach (var np in playerNestCtrl)
		{
			if(np.maxHP > 0.0f){	maxHP	+= np.maxHP;}
			if(np.HP > 0.0f){hp	+= np.HP;}
		}
		var hpPer = hp / maxHP;

		var equipCount = 0;
		var brokenCount = 0;
		// Only initialized enemy nests count; `brakePer` is broken weapons over weapons equipped
		// at start, e.g. 3 of 4 gives 0.75.
		foreach (var en in enemyNestCtrl)
		{
			if (!en.initialized) continue;
			equipCount	+= en.fistEquipCount;
			brokenCount	+= en.breakWeaponCount;
		}

		// 破壊割合を算出
		var brakePer = Mathf.Clamp01((float)brokenCount / (float)equipCount);
		// 端数は切捨てて0.01～1.0等に変換
		var time = MathMy.ToRoundDown(battleTime, 2);
		// 100分の1秒単位まで数える設定だからカンストは9999.99秒
		time = Mathf.Clamp(time, 0.0f, Constants.Setting.TIME_MAX);
		// Both ratios are truncated to two decimals and clamped to 0..1 before being recorded and
		// used for the drop rank.
		hpPer = MathMy.ToRoundDown(hpPer, 2);
		hpPer = Mathf.Clamp01(hpPer);
		brakePer = MathMy.ToRoundDown(brakePer, 2);
		brakePer = Mathf.Clamp01(brakePer);

		Debug.Log("HP Per : " + hpPer + " ( " + hp + " / " + maxHP + " )");
		Debug.Log("Brake Per : " + brakePer + " ( " + brokenCount + " / " + equipCount + " )");

		// データを記録
		var clearData = Singleton<StageDataManager>.Instance.stageClear(
				stageNum,
				time,
				brakePer,
				hpPer
			);

		var stageData = Singleton<StageDataManager>.Instance.getStageData(stageNum);
		var type = stageData.dropWeapon;
		newWeapon = null;

		// Any weapon type drops except `None` and the three heal types.
		if (type != WeaponTypeEnum.None
				&& type != WeaponTypeEnum.Heal_A
				&& type != WeaponTypeEnum.Heal_B
				&& type != WeaponTypeEnum.Heal_C)
		{
			var useItem = Singleton<ItemManager>.Instance.getUsedItemData();

			if (Singleton<GameController>.Instance.tutorialStep != TutorialStepEnum.TutorialEnd)
			{
				// Tutorial drops are always made at the top rank.
				newWeapon = Singleton<WeaponDataManager>.Instance.createRandomWeapon(type, Constants.Setting.RANK_MAX, Constants.Setting.RANK_MAX);
			}
			else
			{
				if (useItem.usedGetRare)
				{
					// A used rare-get item forces the top rank, the same as a tutorial drop.
					newWeapon = Singleton<WeaponDataManager>.Instance.createRandomWeapon(type, Constants.Setting.RANK_MAX, Constants.Setting.RANK_MAX);
				}
				else
				{
					// Otherwise the cap depends on `hpPer + brakePer`: 0.95 + 0.90 = 1.85 allows
					// `RANK_MAX`, 0.80 + 0.80 = 1.60 allows `RANK_A`, and 1.50 or less stays at
					// `RANK_B`; the lower rank is always 1.
					var maxRank = Constants.Setting.RANK_B;

					if (hpPer + brakePer > 1.80f)
					{
						maxRank = Constants.Setting.RANK_MAX;
					}
					else if (hpPer + brakePer > 1.50f)
					{
						maxRank = Constants.Setting.RANK_A;
					}
					newWeapon = Singleton<WeaponDataManager>.Instance.createRandomWeapon(type, 1, maxRank);
				}
			}

			// Ownership is checked before granting, so a first drop of a type is kept without
			// asking.
			firstGetWeapon = !Singleton<WeaponDataManager>.Instance.getEquipWeaponData(type).haveWeapon;
			if (firstGetWeapon)
			{
				Singleton<WeaponDataManager>.Instance.getNewWeapon(newWeapon);
			}

			// During the tutorial the weapon is granted here as well, since
			// `getWeaponButtonTouched` then leaves without the select window.
			if (Singleton<GameController>.Instance.tutorialStep != TutorialStepEnum.TutorialEnd)
			{
				Singleton<WeaponDataManager>.Instance.getNewWeapon(newWeapon);
			}
		}

		// 獲得経験値を加算
		var preLv = Singleton<PlayerDataManager>.Instance.getLv();
		// `preLv` is read before EXP is added, so the win window gets the level from before this
		// gain.
		Singleton<PlayerDataManager>.Instance.addEXPAnimation( clearData.getEXP );

		// ステージクリアの結果Windowは
		// - ステージID
		// - クリア時間
		// - クリア時間による報酬
		// - HP割合
		// - 破壊割合
		// - 最高点報酬
		// - ステージ最高クリア時間
		// - 全体最高クリア時間
		winWindow.init(stageNum, time, hpPer, brakePer, clearData, newWeapon != null, preLv);

		Singleton<AudioManager>.Instance.fadeSwitchBGM(BGM_TAG.WIN, bgmFadeTime);

		// 勝利したプレイヤーが”結界”武器を持っていれば実績達成
		var auraExist = false;
		// Only unbroken player nests count; `break` leaves just the inner weapon loop, and any
		// aura weapon is enough.
		foreach (var onp in playerNestCtrl)
		{
			if (!onp.isBroken)
			{
				foreach (var w in onp.weapons)
				{
					if (w.type == WeaponTypeEnum.Aura_A
							|| w.type == WeaponTypeEnum.Aura_B
							|| w.type == WeaponTypeEnum.Aura_C)
					{
						auraExist = true;
						break;
					}
				}
			}
		}

		if (auraExist)
		{
			Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Aura);
		}

		// `score` is set and recording ended only after this delay; until then the capture checks
		// block the result buttons and sharing.
		yield return new WaitForSeconds(2.0f);
		score = clearData.getScore;
		Singleton<LobiService>.Instance.recEnd();
	}

	public void playerLose(bool reasonHP)
	{
		// Mirrors `playerWin`; `reasonHP` is true when all player HP is gone and false when no
		// attack weapon remains, and it is passed to the lose window.
		if(battleEnd){return;}

		Debug.Log("============= Player is Lose ==============");

		battleEnd = true;

		Time.timeScale = 1.0f;
		Singleton<AudioManager>.Instance.changeBGMSpeed(1.0f);
		GameObject.FindGameObjectWithTag("ChallengePopupQueue").GetComponent<ChallengePopupQueue>().stopPopup();

		// BGM停止
		Singleton<AudioManager>.Instance.fadeOutBGM(bgmFadeTime);

		StartCoroutine(_playerLose(reasonHP));
	}

	private IEnumerator _playerLose(bool reasonHP)
	{
		pauseWindow.gameObject.SetActive(false);
		retireConfirmWindow.gameObject.SetActive(false);

		// 勝利/敗北表示までの時間
		yield return new WaitForSeconds(winloseWaitTime);

		// `stageFailed` records the failure for the stage and returns the EXP to add.
		var getEXP = Singleton<StageDataManager>.Instance.stageFailed(
				stageNum
			);

		// 獲得経験値を加算
		var preLv = Singleton<PlayerDataManager>.Instance.getLv();
		Singleton<PlayerDataManager>.Instance.addEXPAnimation(getEXP);

		var hint = Singleton<StageDataManager>.Instance.getStageData(stageNum).hintText;
		loseWindow.init(getEXP, reasonHP, preLv, hint);

		yield return new WaitForSeconds(2.0f);
		Singleton<LobiService>.Instance.recEnd();
	}

	/// <summary>
	/// 始めに一度だけ実行
	/// </summary>
	void Start()
	{
		// Lets the battle scene run on its own in a debug build: with no previous scene it starts
		// `debugStageNum`.
		if (Singleton<GameController>.Instance.preScene == string.Empty && Debug.isDebugBuild)
		{
			init(debugStageNum);
		}
	}

	/// <summary>
	/// 毎フレーム実行
	/// </summary>
	void Update()
	{
		if (!initialized)
		{
			return;
		}
		if (!battleStart)
		{
			return;
		}
		if (battleEnd)
		{
			return;
		}

		// 戦闘中の経過時間をカウント
		battleTime		+= Time.deltaTime;


		// 敵がいるかのフラグ
		bool exist = false;
		// An enemy nest counts as present while its GameObject is active.
		foreach (var en in enemyNestCtrl)
		{
			if (en.gameObject.activeSelf)
			{
				exist = true;
				break;
			}
		}

		// 敵がいない場合
		bool existSecondEnemy = false;
		if (!exist)
		{
			// `Normal`, `Doubles` and `Triples` are won as soon as no nest is active.
			// `TournamentTow` is won only once `battleCount` is 1, and `TournamentThree` only once
			// it is 2; earlier clears bring in the next nest instead.
			if (battleType == StageBattleTypeEnum.Normal || battleType == StageBattleTypeEnum.Doubles
				|| battleType == StageBattleTypeEnum.Triples)
			{
				playerWin();
				return;
			}
			else if (battleType == StageBattleTypeEnum.TournamentTow)
			{
				if (battleCount == 1)
				{
					playerWin();
					return;
				}
				else
				{
					existSecondEnemy = true;
				}
			}
			else if (battleType == StageBattleTypeEnum.TournamentThree)
			{
				if (battleCount == 2)
				{
					playerWin();
					return;
				}
				else
				{
					existSecondEnemy = true;
				}
			}
		}

		//復活するのだ
		if (existSecondEnemy)
		{
			// `battleCount` is incremented before indexing, so the first reinforcement is
			// `enemyNestCtrl[1]`. Its weapons get HP bars, and it slides in over 2.5 seconds from
			// 10 units up and right. Being active, it stops the next frame from counting a win.
			battleCount++;

			var nest = enemyNestCtrl[battleCount].gameObject;
			nest.SetActive(true);

			var hpUI = GameObject.FindGameObjectWithTag("WeaponHPUI").GetComponent<BB_WeaponHPUIs>();
			foreach (var w in enemyNestCtrl[battleCount].weapons)
			{
				hpUI.addHPBar(w);
			}

			var tween = nest.AddComponent<TweenPosition>();
			tween.from = nest.transform.position + new Vector3(10.0f, 10.0f, 0.0f);
			tween.duration = 2.5f;
			tween.to = nest.transform.position;
			tween.PlayForward();
		}


		// プレイヤーHP判定
		bool playerAlive = false;
		var	playerMaxHP = 0.0f;
		var playerHp = 0.0f;
		// `playerAlive` is true if any nest has HP above zero; the totals feed the BGM tempo check
		// below.
		foreach (var onp in playerNestCtrl)
		{
			if (onp.HP > 0.0f && !playerAlive)
			{
				playerAlive = true;
			}
			if (onp.maxHP > 0.0f)
			{
				playerMaxHP	+= onp.maxHP;
			}
			if (onp.HP > 0.0f)
			{
				playerHp	+= onp.HP;
			}
		}

		if (!playerAlive)
		{
			Debug.Log("PlayerLose Reason HP0");
			playerLose(true);
			return;
		}


		// With the defaults, 35/100 = 0.35 < 0.40 sets speed 1.25, and later 15/100 < 0.20 sets
		// 1.5. Because of else-if, a frame that crosses both thresholds applies only the first
		// step; the second follows on the next frame.
		if(!bgmPitchUp1 && playerHp / playerMaxHP < bmpPitch1)
		{
			bgmPitchUp1 = true;
			Singleton<AudioManager>.Instance.changeBGMSpeed(1.25f);
		}
		else if(!bgmPitchUp2 && playerHp / playerMaxHP < bmpPitch2)
		{
			bgmPitchUp2 = true;
			Singleton<AudioManager>.Instance.changeBGMSpeed(1.5f);
		}


		// 生きてる攻撃武器の数を数える
		bool attwep = false;
		// The battle is also lost when no unbroken player nest has a living attack weapon, even
		// with HP left.
		foreach (var p in playerNestCtrl)
		{
			if (!p.isBroken && p.aliveAtkWeaponsCount() > 0)
			{
				attwep = true;
				break;
			}
		}

		if (!attwep)
		{
			Debug.Log("PlayerLose Reason NoAttack Weapons");
			playerLose(false);
			return;
		}
	}
}

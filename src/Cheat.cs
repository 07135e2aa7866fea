/*
 * A debug-only panel, drawn with Unity's immediate-mode GUI on the right edge of the screen, lets
 * a tester reset save data, force battle results, set levels, grant weapons, health, coins and
 * items, and fire one-off test calls. Start destroys the object outside debug builds; otherwise it
 * survives scene loads. Update toggles the panel with Escape. OnGUI redraws it on every GUI event,
 * and the private dispType field picks which page of buttons is shown. Menu buttons switch pages,
 * each page has a back button, and every other button calls straight into a singleton manager.
 */
using UnityEngine;

/// <summary>
/// チート用スクリプト
/// </summary>
public class Cheat : Singleton<Cheat> {

	//1.Escapeキーで表示非表示

	private enum DispType{
		/// <summary>
		/// One value per panel page. Menu is the first value, so it is the enum's zero default and
		/// the panel opens on the menu.
		/// </summary>
		Menu,				//メニュー画面
		ResetCheat,			//セーブデータ系
		BattleCheat,		//バトル系
		LvCheat,			//Lv系
		WeaponCheat,		//武器系
		StageCheat,			//ステージ系
		HealthCheat,		//ハート系
		CoinCheat,			//コイン系
        ItemCheat,          //アイテム系
        OtherTest,          //その他
        DialogTest,         //ダイアログ系
	}
	/// <summary>
	/// The page currently drawn. It starts as Menu because it is never assigned before the first
	/// OnGUI call.
	/// </summary>
	private DispType dispType;
	private int screenShotCount;
    /// <summary>
    /// One shared height option for every button, set once when the component is created, using
    /// integer division: a 1080-pixel-tall screen gives 1080 / 15 = 72-pixel buttons.
    /// </summary>
    private UnityEngine.GUILayoutOption[] option = new UnityEngine.GUILayoutOption[] { UnityEngine.GUILayout.Height(UnityEngine.Screen.height / 15) };

	/// <summary>
	/// Starts true, so the panel is visible at once in a debug build. Escape flips it in Update.
	/// </summary>
	public bool dispCheat = true;
	public int screenShotSize = 2048;

	/// <summary>
	/// The isDebugBuild check returns right after Destroy. A release build therefore never reaches
	/// DontDestroyOnLoad and keeps no copy of the panel.
	/// </summary>
	void Start () {
        if (!UnityEngine.Debug.isDebugBuild) {
            UnityEngine.Object.Destroy(this.gameObject);
            return;
        }

		// Keeps the same panel, and its current page, alive across scene changes.
		UnityEngine.Object.DontDestroyOnLoad (this.gameObject);	
	}

	void Update () {

		// Each Escape press hides the log console, whether it opens or closes the panel, so the
		// console never stays up on its own after the toggle.
		if (UnityEngine.Input.GetKeyDown (KeyCode.Escape)) {
			dispCheat = !dispCheat;
			Singleton<DebugLogConsole>.Instance.Hide();
        }			
	}

	/// <summary>
	/// Unity may call this several times per frame, once for each GUI event. A Button call returns
	/// true only on the event where the click lands, so each action below runs once per click.
	/// </summary>
	void OnGUI () {
        if (UnityEngine.Debug.isDebugBuild && dispCheat) {
			// The area is 200 pixels wide, anchored to the right edge, and spans the full screen
			// height. It is paired with EndArea at the bottom, inside the same if.
			UnityEngine.GUILayout.BeginArea (new UnityEngine.Rect (Screen.width - 200, 0, 200, Screen.height));
			UnityEngine.GUILayout.BeginVertical ();

            // Drawn before the page switch, so the log toggle appears on every page, including the
            // menu.
            if (UnityEngine.GUILayout.Button("Show My Log", option)) {
                if (Singleton<DebugLogConsole>.Instance.isShow) {
                    Singleton<DebugLogConsole>.Instance.Hide();
                } else {
                    Singleton<DebugLogConsole>.Instance.Show();
                }
            }
            UnityEngine.GUILayout.Space(20f);

			// Each page is its own if block keyed on dispType, and only the block matching the
			// current value draws its buttons.
			if (dispType == DispType.Menu) {
                if (UnityEngine.GUILayout.Button(" >> Reset", option)) {
					dispType = DispType.ResetCheat;
				}
                if (UnityEngine.GUILayout.Button(" >> Battle", option)) {
					dispType = DispType.BattleCheat;
				}
                if (UnityEngine.GUILayout.Button(" >> Lv Exp", option)) {
					dispType = DispType.LvCheat;
				}
                if (UnityEngine.GUILayout.Button(" >> Stage", option)) {
					dispType = DispType.StageCheat;
				}
                if (UnityEngine.GUILayout.Button(" >> Weapon", option)) {
					dispType = DispType.WeaponCheat;
				}
                if (UnityEngine.GUILayout.Button(" >> Health", option)) {
					dispType = DispType.HealthCheat;
				}				
                if (UnityEngine.GUILayout.Button(" >> Coin", option)) {
					dispType = DispType.CoinCheat;
				}
                if (UnityEngine.GUILayout.Button(" >> Item", option)) {
                    dispType = DispType.ItemCheat;
                }
				if (UnityEngine.GUILayout.Button (" >> OtherTest", option)) {
					dispType = DispType.OtherTest;
				}
                if (UnityEngine.GUILayout.Button(" >> DialogTest", option)) {
                    dispType = DispType.DialogTest;
                }
			}

			if (dispType == DispType.ResetCheat) {
                if (UnityEngine.GUILayout.Button(" << Menu", option)) {
					dispType = DispType.Menu;
				}
                // This first clears the stored values through SaveManager and the static save
                // entries. It then resets the saved count of each item type, and then calls each
                // manager's own debug reset.
                if (UnityEngine.GUILayout.Button("reset AllSave", option)) {

                    //リセット等
                    Singleton<SaveManager>.Instance.resetBGM();
                    Singleton<SaveManager>.Instance.resetSE();
                    Singleton<SaveManager>.Instance.resetPushNotifi();
                    Singleton<SaveManager>.Instance.resetHealthCount();
                    Singleton<SaveManager>.Instance.resetHealthTimer();
                    Singleton<SaveManager>.Instance.resetCoinCount();
                    Singleton<SaveManager>.Instance.resetPlayerExp();
                    Singleton<SaveManager>.Instance.resetShopUser();
                    Singleton<SaveManager>.Instance.resetStageScore();                                        
					Singleton<SaveManager>.Instance.resetWeaponPointData ();
					Singleton<SaveManager>.Instance.resetCurrentEquipsData ();
                    Singleton<SaveManager>.Instance.resetNestPointData();
                    Singleton<SaveManager>.Instance.resetGameFlags();
					SaveManager.LoginBonus.delete ();
					SaveManager.BattleSpeedUp.delete ();
					SaveManager.TutorialStep.delete ();
                    SaveManager.LastPlayLevel.delete();
                    SaveManager.ShareBonus.delete();

                    //アイテムの保存情報リセット
                    foreach (SpecialItemEnum type in System.Enum.GetValues(typeof(SpecialItemEnum))) {
                        Singleton<SaveManager>.Instance.resetItemCount(type);
                    }

                    Singleton<HealthManager>.Instance.DebugReset();
                    Singleton<WeaponDataManager>.Instance.DebugReset();
                    Singleton<StageDataManager>.Instance.DebugReestStageClearData();
					Singleton<PlayerDataManager>.Instance.DebugReset ();
                    Singleton<ItemManager>.Instance.DebugReset();
                    Singleton<GameFlagState>.Instance.DebugReset();
                    Singleton<ChallengeManager>.Instance.debugReset();
				}
			}

			if (dispType == DispType.BattleCheat) {
                if (UnityEngine.GUILayout.Button(" << Menu", option)) {
					dispType = DispType.Menu;
				}				

                // Both battle buttons look up the object tagged BattleManager. When no such object
                // exists in the current scene, the null check makes the click do nothing.
                if (UnityEngine.GUILayout.Button("Buttle Win", option)) {
                    UnityEngine.GameObject battleManager = UnityEngine.GameObject.FindGameObjectWithTag("BattleManager");
                    if (battleManager != null) {
                        battleManager.GetComponent<BattleManager>().playerWin();
                    }
				}
                if (UnityEngine.GUILayout.Button("Buttle Lose", option)) {
                    UnityEngine.GameObject battleManager = UnityEngine.GameObject.FindGameObjectWithTag("BattleManager");
                    if (battleManager != null) {
                        battleManager.GetComponent<BattleManager>().playerLose(true);
                    }
				}
			}

			if (dispType == DispType.LvCheat) {
                if (UnityEngine.GUILayout.Button(" << Menu", option)) {
					dispType = DispType.Menu;
				}

                // Each level button passes its label's number straight to DebugChangeLv. The EXP
                // button instead adds experience through addEXPAnimation.
                if (UnityEngine.GUILayout.Button("Set Lv 1", option)) {
                    Singleton<PlayerDataManager>.Instance.DebugChangeLv(1);
				}
                if (UnityEngine.GUILayout.Button("Set Lv 15", option)) {
                    Singleton<PlayerDataManager>.Instance.DebugChangeLv(15);
				}
                if (UnityEngine.GUILayout.Button("Set Lv 30", option)) {
                    Singleton<PlayerDataManager>.Instance.DebugChangeLv(30);
				}
                if (UnityEngine.GUILayout.Button("Set Lv 45", option)) {
                    Singleton<PlayerDataManager>.Instance.DebugChangeLv(45);
				}
                if (UnityEngine.GUILayout.Button("Set Lv 60", option)) {
                    Singleton<PlayerDataManager>.Instance.DebugChangeLv(60);
				}
                if (UnityEngine.GUILayout.Button("Set Lv 99", option)) {
                    Singleton<PlayerDataManager>.Instance.DebugChangeLv(99);
				}
                if (UnityEngine.GUILayout.Button("Set Lv 100", option)) {
                    Singleton<PlayerDataManager>.Instance.DebugChangeLv(100);
				}
                if (UnityEngine.GUILayout.Button("Get EXP1000", option)) {
					Singleton<PlayerDataManager>.Instance.addEXPAnimation (1000);
				}				
			}

			if (dispType == DispType.StageCheat) {
                if (UnityEngine.GUILayout.Button(" << Menu", option)) {
					dispType = DispType.Menu;
				}

                if (UnityEngine.GUILayout.Button("19 Stage Playable", option)) {
					Singleton<StageDataManager>.Instance.DebugStagePlayable(19);
				}
                if (UnityEngine.GUILayout.Button("38 Stage Playable", option)) {
					Singleton<StageDataManager>.Instance.DebugStagePlayable(38);
				}
                if (UnityEngine.GUILayout.Button("AllStage Playable", option)) {
					Singleton<StageDataManager>.Instance.DebugStagePlayable(57);
				}
			}

			if (dispType == DispType.WeaponCheat) {
                if (UnityEngine.GUILayout.Button(" << Menu", option)) {
					dispType = DispType.Menu;
				}
                // The four grant buttons share one loop shape. For every WeaponTypeEnum value
                // except None, they create one weapon with createRandomWeapon and hand it to
                // getNewWeapon. They differ only in the two numeric arguments, which match the
                // labels: 1 and 1, 6 and 6, RANK_MAX twice, and 1 and RANK_MAX.
                if (UnityEngine.GUILayout.Button("GetAllWeapon Rank1", option)) {
					WeaponDataManager weaponManager = Singleton<WeaponDataManager>.Instance;
					foreach (WeaponTypeEnum type in System.Enum.GetValues(typeof(WeaponTypeEnum))) {
						// None is skipped so no weapon is created for the empty type.
						if (type == WeaponTypeEnum.None) {
							continue;
						}

						EquipWeaponData newWeapon = weaponManager.createRandomWeapon (type, 1, 1);
						weaponManager.getNewWeapon (newWeapon);
					}
				}
                if (UnityEngine.GUILayout.Button("GetAllWeapon Rank6", option)) {
					WeaponDataManager weaponManager = Singleton<WeaponDataManager>.Instance;
					foreach (WeaponTypeEnum type in System.Enum.GetValues(typeof(WeaponTypeEnum))) {
						if (type == WeaponTypeEnum.None) {
							continue;
						}

						EquipWeaponData newWeapon = weaponManager.createRandomWeapon (type, 6, 6);
						weaponManager.getNewWeapon (newWeapon);
					}
				}
                if (UnityEngine.GUILayout.Button("GetAllWeapon RankMax", option)) {
					WeaponDataManager weaponManager = Singleton<WeaponDataManager>.Instance;
					foreach (WeaponTypeEnum type in System.Enum.GetValues(typeof(WeaponTypeEnum))) {
						if (type == WeaponTypeEnum.None) {
							continue;
						}

						EquipWeaponData newWeapon = weaponManager.createRandomWeapon (type, Constants.Setting.RANK_MAX,  Constants.Setting.RANK_MAX);
						weaponManager.getNewWeapon (newWeapon);
					}
				}
                if (UnityEngine.GUILayout.Button("GetAllWeapon Random", option)) {
					WeaponDataManager weaponManager = Singleton<WeaponDataManager>.Instance;
					foreach (WeaponTypeEnum type in System.Enum.GetValues(typeof(WeaponTypeEnum))) {
						if (type == WeaponTypeEnum.None) {
							continue;
						}

						EquipWeaponData newWeapon = weaponManager.createRandomWeapon (type, 1, Constants.Setting.RANK_MAX);
						weaponManager.getNewWeapon (newWeapon);
					}
				}
                // This fills slots 0 through 11 in turn, each with a randomly drawn weapon type.
                if (UnityEngine.GUILayout.Button("Equip RandomWeapon", option)) {
					for (int i = 0; i < 12; i++) {
						
						WeaponTypeEnum type = WeaponTypeEnum.None;
						// Draws again until the result is neither None nor one of the three Heal
						// types, so this button never equips a heal weapon. The loop needs at
						// least one other value in the enum to end.
						while (true) {
							type = RandomEnum.Random<WeaponTypeEnum>();
							
							if (type == WeaponTypeEnum.None || 
							    type == WeaponTypeEnum.Heal_A ||
							    type == WeaponTypeEnum.Heal_B || 
							    type == WeaponTypeEnum.Heal_C) {
								continue;
							}
							
							break;
						}
						Singleton<PlayerDataManager>.Instance.changeWeapon(i, type);
					}
				}
			}

			if (dispType == DispType.HealthCheat) {
                if (UnityEngine.GUILayout.Button(" << Menu", option)) {
					dispType = DispType.Menu;
				}
                if (UnityEngine.GUILayout.Button("Health Zero", option)) {
					// Spends exactly the current amount, leaving health at zero; for example, 3
					// current gives useHealth(3).
					Singleton<HealthManager>.Instance.useHealth(Singleton<HealthManager>.Instance.getCurrentHealth());
				}
                if (UnityEngine.GUILayout.Button("Health Max", option)) {
					// Adds a fixed 1000 rather than reading any maximum from HealthManager.
					Singleton<HealthManager>.Instance.addHealth(1000);
				}
                if (UnityEngine.GUILayout.Button("Health Reset", option)) {
					Singleton<HealthManager>.Instance.DebugReset();
				}
			}
			if (dispType == DispType.CoinCheat) {
                if (UnityEngine.GUILayout.Button(" << Menu", option)) {
					dispType = DispType.Menu;
				}
                if (UnityEngine.GUILayout.Button("Coin Zero", option)) {
					// Coin Zero spends the current count, for example 500 gives useCoin(500). Coin
					// Max adds COIN_MAX on top of whatever is already held.
					Singleton<CoinManager>.Instance.useCoin(Singleton<CoinManager>.Instance.currentCoinNum());
				}
                if (UnityEngine.GUILayout.Button("Coin Max", option)) {
					Singleton<CoinManager>.Instance.addCoin(Constants.Setting.COIN_MAX);
				}
			}
            if (dispType == DispType.ItemCheat) {
                if (UnityEngine.GUILayout.Button(" << Menu", option)) {
                    dispType = DispType.Menu;
                }
                if (UnityEngine.GUILayout.Button("Item Zero", option)) {
                    Singleton<ItemManager>.Instance.DebugReset();
                }
                if (UnityEngine.GUILayout.Button("Item Max", option)) {
                    Singleton<ItemManager>.Instance.DebugItemMax();
                }
            }
            if (dispType == DispType.OtherTest) {
                if (UnityEngine.GUILayout.Button(" << Menu", option)) {
                    dispType = DispType.Menu;
                }

                if (UnityEngine.GUILayout.Button("PushTest", option)) {
                    // Schedules one local notification of the HealthRecover type with a test
                    // message, passing 20 as the last argument.
                    Singleton<PushNotificationManager>.Instance.localMessageSecond(PushNotifiTypeEnum.HealthRecover, "テストプッシュ通知", 20);
                }

                // These three buttons only set their flags to true. In this panel, those flags are
                // cleared again only by the reset that calls resetGameFlags and
                // GameFlagState.DebugReset.
                if (UnityEngine.GUILayout.Button("Level1 Clear Event", option)) {
                    Singleton<GameFlagState>.Instance.setFlag(GameFlagEnum.FirstLevel1Cleared, true);
                }
                if (UnityEngine.GUILayout.Button("Level2 Clear Event", option)) {
                    Singleton<GameFlagState>.Instance.setFlag(GameFlagEnum.FirstLevel2Cleared, true);
                }
                if (UnityEngine.GUILayout.Button("Level3 Clear Event", option)) {
                    Singleton<GameFlagState>.Instance.setFlag(GameFlagEnum.FirstLevel3Cleared, true);
                }

                if (UnityEngine.GUILayout.Button("Challenge Reset", option)) {
                    Singleton<ChallengeManager>.Instance.debugReset();
                }
                if (UnityEngine.GUILayout.Button("Challenge AllMax", option)) {
                    Singleton<ChallengeManager>.Instance.debugAllChallengeMax();
                }
                if (UnityEngine.GUILayout.Button ("First play tutorial", option)) {
                    Singleton<GameController>.Instance.startFistPlayTutorial();
				}

				if (UnityEngine.GUILayout.Button ("Review Rest", option)) {
					Singleton<ReviewReminder>.Instance.DebugReset ();
				}
				// Deletes only the login bonus save entry, which is the same call reset AllSave
				// makes among its others.
				if (UnityEngine.GUILayout.Button ("LoginBonus Rest", option)) {
					SaveManager.LoginBonus.delete ();
				}
			}
            if (dispType == DispType.DialogTest) {
                if (UnityEngine.GUILayout.Button(" << Menu", option)) {
                    dispType = DispType.Menu;
				}
                if (UnityEngine.GUILayout.Button("DialogTest", option)) {
                    // Shows a native message box with three choices. The callback logs the value
                    // it receives for the chosen choice.
                    NativeDialogs.Instance.ShowMessageBox("test", "test", new string[] { "a", "b", "c" }, false, b => {
						Debug.Log ("DialogSelect!!!!!!!!!!!!!!!!! " + b);
					});
				}
				// Each of the remaining buttons makes a single call into one service singleton, so
				// that service can be exercised by hand.
				if (UnityEngine.GUILayout.Button ("nifty Message", option)) {
					Singleton<NiftyCloudService>.Instance.sendReviewMessage ("送信テスト");
				}
				if (UnityEngine.GUILayout.Button ("Show InterStitial", option)) {
					Singleton<ShowADsManager>.Instance.showInterstitial ();
				}
				if (UnityEngine.GUILayout.Button ("send LobiRank Test", option)) {
					Singleton<LobiService>.Instance.postScoreRanking (111);
				}
				if (UnityEngine.GUILayout.Button ("Admob Banner Reload Test", option)) {
					Singleton<MyAdMob>.Instance.reloadBanner ();
				}
            }
            
			// Closes the vertical group and then the area, the reverse of the order they were
			// opened. Both stay inside the same if, so the Begin and End calls stay paired on
			// every event.
			UnityEngine.GUILayout.EndVertical ();
			UnityEngine.GUILayout.EndArea ();
		}
	}
}

// The Battle scene as its scene file would hold it: the root tagged BattleManager with the
// BattleManager and BB_InitializeCharactor, the nest positions, the player's and the enemy's nest
// controllers, the start telop, the HP bars, the bullet and effect pools, the field's edges and the
// result windows. The battle's prefabs are in SceneBattlePrefabs.cs. Blank sprites and widgets stand
// for art.
using System;
using System.Collections.Generic;
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	public static void Battle()
	{
		GameObject root = Child(null, "Battle", TagName.BattleManager);
		BattleManager manager = root.AddComponent<BattleManager>();
		BB_InitializeCharactor init = root.AddComponent<BB_InitializeCharactor>();
		Set(manager, "backImageRender", Child<SpriteRenderer>(root, "Back"));
		Set(manager, "footerUI", new UIWidget[0]);
		// The battle speed-up's rate, as its shop row and description say (x 1.5).
		Set(manager, "fasterSpeed", 1.5f);

		// The player's nests at the bottom, the enemy's at the top.
		foreach (string side in new[] { "player", "enemy" })
			foreach (string pos in new[] { "Nest1Pos", "Nest2Pos", "Nest3Pos", "NestTwin1Pos", "NestTwin2Pos" })
			{
				GameObject anchor = Child(root, side + pos);
				anchor.transform.position = new Vector3(pos == "NestTwin1Pos" ? -2f : pos == "NestTwin2Pos" ? 2f : pos == "Nest2Pos" ? -3.5f : pos == "Nest3Pos" ? 3.5f : 0f, side == "player" ? -3f : 3f, 0f);
				Set(init, side + pos, anchor);
			}
		Set(init, "hiyokoCharactor", Resources.Load<BB_Charactor>("Host/Battle/Hiyoko"));
		Set(init, "tackleTween", Tween<TweenPosition>(Child(root, "TackleTween"), 0.3f));
		Set(init, "tackleReturnTween", Tween<TweenPosition>(Child(root, "TackleReturnTween"), 0.3f));

		BB_DragChecker drag = Child<BB_DragChecker>(root, "DragPanel");
		BB_PlayerNestControl[] players = new BB_PlayerNestControl[3];
		BB_EnemyNestControl[] enemies = new BB_EnemyNestControl[3];
		for (int i = 0; i < 3; i++)
		{
			players[i] = Child<BB_PlayerNestControl>(root, "PlayerNest" + (i + 1), TagName.PlayerControl);
			Set(players[i], "dragChecker", drag);
			enemies[i] = Child<BB_EnemyNestControl>(root, "EnemyNest" + (i + 1), TagName.EnemyControl);
		}
		Set(manager, "playerNestCtrl", players);
		Set(manager, "enemyNestCtrl", enemies);
		Set(Child<BB_PlayerHPGUI>(root, "PlayerHP"), "hpSlider", BattleHPBars(root, "PlayerHPBar"));
		Set(Child<BB_EnemyHPGUI>(root, "EnemyHP"), "hpSlider", BattleHPBars(root, "EnemyHPBar"));
		Set(Child<BB_WeaponHPUIs>(root, "WeaponHPUI", TagName.WeaponHPUI), "hpBarPrefab", Resources.Load<BB_WeaponHP>("Host/Battle/WeaponHPBar"));
		Child<BB_BulletPoolManager>(root, "BulletPool");
		Child<BB_ParticlePoolManager>(root, "ParticlePool");
		// The field's edges, a little outside the screen, put away the flying shots that miss.
		List<WeaponTypeEnum> flying = new List<WeaponTypeEnum>();
		foreach (WeaponTypeEnum type in Enum.GetValues(typeof(WeaponTypeEnum)))
			if (type != WeaponTypeEnum.None && Array.IndexOf(FlyingShots, Family(type)) >= 0) flying.Add(type);
		foreach (EreaTypeEnum side in Enum.GetValues(typeof(EreaTypeEnum)))
		{
			GameObject edge = Child(root, "Erea" + side);
			edge.AddComponent<BoxCollider2D>();
			BB_EreaChecker checker = edge.AddComponent<BB_EreaChecker>();
			checker.ereaType = side;
			checker.margine = 1f;
			checker.coliderSize = 0.5f;
			checker.checkTargets = flying;
		}

		BB_StartTelop telop = Child<BB_StartTelop>(root, "StartTelop");
		telop.gameObject.AddComponent<UILabel>();
		Set(telop, "tween1", Tween<TweenScale>(telop.gameObject, 0.5f));
		Set(telop, "tween2", Tween<TweenAlpha>(telop.gameObject, 0.5f));
		Set(manager, "startTelop", telop.gameObject);

		GameButton(Child(root, "PauseButton"), manager, "pauseButtonTouched");
		GameObject pause = BattleWindow(root, "PauseWindow");
		GameButton(Child(pause, "ResumeButton"), manager, "resumeButtonTouched");
		GameButton(Child(pause, "RetireButton"), manager, "retireButtonTouched");
		Set(manager, "pauseWindow", pause);
		GameObject retire = BattleWindow(root, "RetireConfirmWindow");
		GameButton(Child(retire, "ConfirmButton"), manager, "retireConfirmButtonTouched");
		GameButton(Child(retire, "CancelButton"), manager, "retireCancelButtonTouched");
		Set(manager, "retireConfirmWindow", retire);
		Set(manager, "winWindow", BattleWin(root, manager));
		Set(manager, "loseWindow", BattleLose(root, manager));
		Set(manager, "getWeaponWindow", BattleGetWeapon(root, manager));
		Set(manager, "selectWeaponWindow", BattleSelectWeapon(root, manager));
	}

	// One HP bar per nest controller; the fill flashes through its TweenColor.
	static UISlider[] BattleHPBars(GameObject root, string name)
	{
		UISlider[] bars = new UISlider[3];
		for (int i = 0; i < bars.Length; i++)
		{
			bars[i] = Slider(root, name + (i + 1));
			bars[i].backgroundWidget = Child<UISprite>(bars[i].gameObject, "Background");
			Tween<TweenColor>(bars[i].foregroundWidget.gameObject, 1f);
		}
		return bars;
	}

	// A window that waits closed until the battle opens it.
	static GameObject BattleWindow(GameObject root, string name)
	{
		GameObject go = Child(root, name);
		go.SetActive(false);
		return go;
	}

	// Its opening tween, on its frame.
	static UITweener[] BattleWindowTweens(GameObject window)
	{
		return new UITweener[] { Tween<TweenScale>(Child(window, "Frame"), 0.3f) };
	}

	static BattleWinWindow.WindowItem BattleResultItem(GameObject window, string name)
	{
		return new BattleWinWindow.WindowItem { scoreLabel = Child<UILabel>(window, name), popObject = Child(window, name + "Pop") };
	}

	// A result window's OK button: the window lets go of the EXP event, then the battle goes on.
	static UIButton BattleOKButton(MonoBehaviour window, BattleManager manager, string method)
	{
		UIButton ok = Button(window.gameObject, "OKButton", window, "touchOKButton").GetComponent<UIButton>();
		ok.onClick.Add(new EventDelegate(manager, method));
		return ok;
	}

	static BattleWinWindow BattleWin(GameObject root, BattleManager manager)
	{
		GameObject go = BattleWindow(root, "WinWindow");
		BattleWinWindow window = go.AddComponent<BattleWinWindow>();
		Set(window, "okButton", BattleOKButton(window, manager, "winButtonTouched"));
		Set(window, "okButtonLabel", Child<UILabel>(go, "OKButtonLabel"));
		Set(window, "clearBonus", Child<UILabel>(go, "ClearBonus"));
		foreach (string item in new[] { "timeItem", "HPItem", "brakeItem", "EXPItem", "scoreItem" })
			Set(window, item, BattleResultItem(go, item));
		Set(window, "expSlider", Child<UISlider>(go, "EXPBar"));
		Set(window, "enemyNameLabel", Child<UILabel>(go, "EnemyName"));
		foreach (string star in new[] { "star1Sprite", "star2Sprite", "star3Sprite" })
			Set(window, star, Child<UISprite>(go, star));
		Set(window, "enemySpriteRoot", Child<UIWidget>(go, "EnemySpriteRoot"));
		Set(window, "videoShareButton", Button(go, "VideoShareButton", manager, "videoShareButtonTouched").GetComponent<UIButton>());
		Set(window, "tweens", BattleWindowTweens(go));
		return window;
	}

	static BattleLoseWindow BattleLose(GameObject root, BattleManager manager)
	{
		GameObject go = BattleWindow(root, "LoseWindow");
		BattleLoseWindow window = go.AddComponent<BattleLoseWindow>();
		Set(window, "okButton", BattleOKButton(window, manager, "loseButtonTouched"));
		Set(window, "EXPItem", new BattleLoseWindow.WindowItem { scoreLabel = Child<UILabel>(go, "EXPItem"), popObject = Child(go, "EXPItemPop") });
		Set(window, "expSlider", Child<UISlider>(go, "EXPBar"));
		Set(window, "resonHPLabel", Child<UILabel>(go, "ReasonHP"));
		Set(window, "resonNoWeaponLabel", Child<UILabel>(go, "ReasonNoWeapon"));
		Set(window, "hintLabel", Child<UILabel>(go, "Hint"));
		Set(window, "tweens", BattleWindowTweens(go));
		return window;
	}

	static GetWeaponWindow BattleGetWeapon(GameObject root, BattleManager manager)
	{
		GameObject go = BattleWindow(root, "GetWeaponWindow");
		GetWeaponWindow window = go.AddComponent<GetWeaponWindow>();
		GameButton(Child(go, "OKButton"), manager, "getWeaponButtonTouched");
		Set(window, "tweens", BattleWindowTweens(go));
		Set(window, "iconRoot", Child<UIWidget>(go, "IconRoot"));
		Set(window, "rankLabel", Child<UILabel>(go, "Rank"));
		Set(window, "atkSlider", Slider(go, "ATK"));
		Set(window, "hpSilder", Slider(go, "HP"));
		Set(window, "aspdSlider", Slider(go, "ASPD"));
		Set(window, "auraLabel", Child<UILabel>(go, "Aura"));
		return window;
	}

	static SelectWeaponWindow BattleSelectWeapon(GameObject root, BattleManager manager)
	{
		GameObject go = BattleWindow(root, "SelectWeaponWindow");
		SelectWeaponWindow window = go.AddComponent<SelectWeaponWindow>();
		GameButton(Child(go, "OldButton"), manager, "selectOldWeaponButtonTouched");
		GameButton(Child(go, "NewButton"), manager, "selectNewWeaponButtonTouched");
		Set(window, "tweens", BattleWindowTweens(go));
		foreach (string side in new[] { "oldItem", "newItem" })
		{
			GameObject item = Child(go, side);
			Set(window, side, new SelectWeaponWindow.WeaponItem {
				iconRoot = Child<UIWidget>(item, "IconRoot"), rankLabel = Child<UILabel>(item, "Rank"),
				atkSlider = Slider(item, "ATK"), hpSlider = Slider(item, "HP"), aspdSlider = Slider(item, "ASPD"),
				auraLabel = Child<UILabel>(item, "Aura") });
		}
		return window;
	}
}

// The battle's prefabs (SceneBattlePrefabs.cs). Nests have a circle body with the weapon slots round it.
public static partial class GameHost
{
	const float SlotDistance = 1f;

	// After the common prefabs, before the stage data is first loaded.
	static void RegisterBattleAssets()
	{
		// A character on a nest: its default, damage and lose pictures.
		Placeholder<BB_Charactor>("Battle/Hiyoko", chara => {
			foreach (string sprite in new[] { "defaultSprite", "damageSprite", "loseSprite" })
				Set(chara, sprite, Child<SpriteRenderer>(chara.gameObject, sprite));
		});
		Placeholder("Battle/WeaponHPBar", go => {
			UISlider bar = go.AddComponent<UISlider>();
			bar.backgroundWidget = Child<UISprite>(go, "Background");
			bar.foregroundWidget = Child<UISprite>(go, "Foreground");
			go.AddComponent<BB_WeaponHP>();
		});
		RegisterPlayerNests();
		RegisterWeapons();
	}

	static void NestBody(GameObject nest, float radius)
	{
		nest.AddComponent<SpriteRenderer>();
		// A body, so that nests that meet in a tackle, and blasts that hit them, get their trigger messages.
		nest.AddComponent<Rigidbody2D>();
		EngineHost.SetCircleRadius(nest.AddComponent<CircleCollider2D>(), radius);
	}

	// A weapon slot at angle degrees round the nest (0 is up), facing outwards.
	static GameObject Slot(GameObject nest, float angle)
	{
		GameObject slot = Child(nest, "Slot" + nest.transform.childCount);
		slot.transform.localRotation = Quaternion.Euler(0f, 0f, angle);
		slot.transform.localPosition = slot.transform.localRotation * new Vector3(0f, SlotDistance, 0f);
		return slot;
	}
}

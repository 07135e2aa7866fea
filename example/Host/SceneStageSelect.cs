// The StageSelect scene as its scene file would hold it: the root tagged SceneManager with the
// StageSelectManager, the level selector with its tabs, the maps with a button per stage, the
// heal-lack window with its buttons, the equip error, the level-clear display with its share buttons
// and the login bonus roulette. Blank widgets stand for art.
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	public static void StageSelect()
	{
		GameObject root = Child(null, "StageSelect", "SceneManager");
		StageSelectManager manager = root.AddComponent<StageSelectManager>();
		Set(manager, "mapFrame", Child<UISprite>(root, "MapFrame"));
		// The level selector holds the tabs; it moves clear of the ad icons.
		GameObject levelSelect = Child<UIWidget>(root, "LevelSelect").gameObject;
		levelSelect.AddComponent<SS_LevelSelect>();
		int firstStage = 1;
		for (int lv = 1; lv <= 3; lv++)
		{
			// The map scrolls on its panel; each level holds 19 stages in stage-number order.
			UIPanel panel = Child<UIPanel>(root, "GameLv" + lv);
			panel.gameObject.AddComponent<UIScrollView>();
			SS_FitScalingStageField field = Child<SS_FitScalingStageField>(panel.gameObject, "StageField");
			Set(field, "fitBaseObject", Child(panel.gameObject, "FitBase"));
			for (int stage = firstStage; stage < firstStage + 19; stage++)
				stageButton(field.gameObject, stage);
			firstStage += 19;
			SS_GameLvChange tab = Child<SS_GameLvChange>(levelSelect, "Lv" + lv + "Button");
			tab.gameObject.AddComponent<UISprite>();
			GameButton(tab.gameObject, tab, "buttonTouched");
			Set(tab, "lv", lv);
			Set(manager, "stageFieldLv" + lv, field);
			Set(manager, "gameLv" + lv, panel);
			Set(manager, "gameBackLv" + lv, Child<UISprite>(root, "GameBackLv" + lv));
			Set(manager, "lv" + lv + "Button", tab);
		}

		SS_HealLackWindow healLack = Child<SS_HealLackWindow>(root, "HealLackWindow");
		GameObject healFrame = Child(healLack.gameObject, "Frame");
		Set(healLack, "tweens", new UITweener[] { Tween<TweenScale>(healFrame, 0.3f) });
		GameObject healButtons = Child(healFrame, "Buttons");
		Set(healLack, "buttonTweens", new UITweener[] { Tween<TweenScale>(healButtons, 0.3f) });
		GameButton(Child(healButtons, "OKButton"), healLack, "OKButtonTouched");
		GameButton(Child(healButtons, "ADsButton"), healLack, "ADsButtonTouched");
		GameButton(Child(healButtons, "CloseButton"), healLack, "closeButtonTouched");
		Set(manager, "healthLackWindow", healLack);
		Set(manager, "equipError", ErrorBoard(root, "EquipError"));

		SS_LevelClearDisp clearDisp = Child<SS_LevelClearDisp>(root, "LevelClearDisp");
		// Level 3's display goes on to a second view.
		string[] views = { "level1View", "level2View", "level3View", "level3_2View" };
		for (int i = 0; i < views.Length; i++)
			Set(clearDisp, views[i], levelClearView(Child(clearDisp.gameObject, views[i]), System.Math.Min(i + 1, 3)));
		Set(manager, "levelClearDisp", clearDisp);

		loginBonus(root);
		// The share button with a screenshot; its mark goes away while a share bonus was taken within a day.
		SendSNSButton share = shareButton(root, "巣のバトルで遊んでるッピ！", "StageSelect");
		Set(share, "screenShot", true);
		Child<SS_ShareBonus>(share.gameObject, "ShareBonusMark");
	}

	// A stage button: its character, weapon and labels.
	static void stageButton(GameObject field, int stage)
	{
		SS_StageButton button = Child<SS_StageButton>(field, "Stage" + stage.ToString("00"));
		button.stageNum = stage;
		GameButton(button.gameObject, button, "onClick");
		Set(button, "charactorRoot", Child<UIWidget>(button.gameObject, "Charactor"));
		Set(button, "weaponRoot", Child<UIWidget>(button.gameObject, "Weapon"));
		Set(button, "rankLabel", Child<UILabel>(button.gameObject, "Rank"));
		Set(button, "costHealathLabel", Child<UILabel>(button.gameObject, "CostHealth"));
		Set(button, "bossLabel", Child<UILabel>(button.gameObject, "Boss"));
		Set(button, "starSprite", Child<UISprite>(button.gameObject, "Star"));
	}

	// A share button that sends message, the analytics labelling it with scene.
	static SendSNSButton shareButton(GameObject parent, string message, string scene)
	{
		SendSNSButton share = Child<UIButton>(parent, "ShareButton").gameObject.AddComponent<SendSNSButton>();
		Set(share, "message", message);
		return Set(share, "scene", scene);
	}

	// A level-clear view of level lv; its share button tells of the clear.
	static SS_LevelClearDisp.LevelClearView levelClearView(GameObject parent, int lv)
	{
		SendSNSButton share = shareButton(parent, "レベル" + lv + "のマップをクリアしたッピ！", "LevelClear" + lv);
		TitleTelop telop = Child<TitleTelop>(parent, "Telop");
		TextRoll roll = Child<TextRoll>(telop.gameObject, "Text");
		roll.gameObject.AddComponent<UILabel>();
		roll.dispText = "CLEAR";
		Set(telop, "textRoll", roll);
		Set(telop, "tweenAlpha", Tween<TweenAlpha>(telop.gameObject, 0.3f));
		return new SS_LevelClearDisp.LevelClearView {
			clearImage = Child<UISprite>(parent, "ClearImage"),
			telop = telop,
			untouchPanel = Child<UIWidget>(parent, "UntouchPanel"),
			shareButton = share.GetComponent<UIButton>(),
			lateDisps = new[] { Child(parent, "LateDisp") },
		};
	}

	// The daily login roulette: a table per bonus item turns until stopped.
	static void loginBonus(GameObject root)
	{
		SS_LoginBonus bonus = Window<SS_LoginBonus>(root, "LoginBonus");
		GameObject frame = Get<UIWidget>(bonus, "frame").gameObject;
		Set(bonus, "bonusItemData", Resources.Load<ExcelBonusItemSO>("BonusItemData"));
		Set(bonus, "tweens", new UITweener[] { Tween<TweenScale>(frame, 0.3f) });
		Set(bonus, "stopButtonTweens", new UITweener[] { Tween<TweenScale>(Child(frame, "StopButton"), 0.3f) });
		Set(bonus, "okButtonTweens", new UITweener[] { Tween<TweenScale>(Child(frame, "OKButton"), 0.3f) });
		SS_BonusTelop telop = Child<SS_BonusTelop>(bonus.gameObject, "StartTelop");
		Set(telop, "tweens", new UITweener[] { Tween<TweenPosition>(Child(telop.gameObject, "Text"), 0.3f) });
		Set(bonus, "startTelop", telop);

		SS_BonusItemRoll roll = Child<SS_BonusItemRoll>(frame, "ItemRoll");
		Set(roll, "speed", 360f);
		Set(roll, "itemTablePrefab", bonusItemTable());
		Set(bonus, "itemRoll", roll);
	}

	// The roulette's table prefab with its item icons (the battle pack shows four).
	static SS_BonusItemTable bonusItemTable()
	{
		return Placeholder<SS_BonusItemTable>("StageSelect/BonusItemTable", table => {
			GameObject go = table.gameObject;
			go.AddComponent<UISprite>();
			Tween<TweenPosition>(go, 0.3f);
			Tween<TweenScale>(go, 0.3f);
			Set(table, "iconRoot", Child<UIWidget>(go, "IconRoot"));
			Set(table, "numLabel", Child<UILabel>(go, "Num"));
			foreach (string icon in new[] { "coin", "expUp", "atkUp", "defUp", "aspdUp", "getRare", "battlePack" })
				Set(table, icon, Placeholder<UISprite>("StageSelect/BonusIcon_" + icon, sprite => {
					for (int i = 0; icon == "battlePack" && i < 4; i++)
						Child<UISprite>(sprite.gameObject, "Icon" + i);
				}));
		});
	}
}

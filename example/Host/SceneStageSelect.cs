// The StageSelect scene as its scene file would hold it: the root tagged SceneManager with the
// StageSelectManager, the level tabs and maps with a button per stage, the heal-lack window, the
// equip error, the level-clear display and the login bonus roulette. Blank widgets stand for art.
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
			SS_GameLvChange tab = Child<SS_GameLvChange>(root, "Lv" + lv + "Button");
			tab.gameObject.AddComponent<UISprite>();
			Set(tab, "lv", lv);
			Set(manager, "stageFieldLv" + lv, field);
			Set(manager, "gameLv" + lv, panel);
			Set(manager, "gameBackLv" + lv, Child<UISprite>(root, "GameBackLv" + lv));
			Set(manager, "lv" + lv + "Button", tab);
		}

		SS_HealLackWindow healLack = Child<SS_HealLackWindow>(root, "HealLackWindow");
		GameObject healFrame = Child(healLack.gameObject, "Frame");
		Set(healLack, "tweens", new UITweener[] { Tween<TweenScale>(healFrame, 0.3f) });
		Set(healLack, "buttonTweens", new UITweener[] { Tween<TweenScale>(Child(healFrame, "Buttons"), 0.3f) });
		Set(manager, "healthLackWindow", healLack);
		Set(manager, "equipError", ErrorBoard(root, "EquipError"));

		SS_LevelClearDisp clearDisp = Child<SS_LevelClearDisp>(root, "LevelClearDisp");
		foreach (string view in new[] { "level1View", "level2View", "level3View", "level3_2View" })
			Set(clearDisp, view, levelClearView(Child(clearDisp.gameObject, view)));
		Set(manager, "levelClearDisp", clearDisp);

		loginBonus(root);
		// The share bonus mark goes away while a share bonus was taken within a day.
		Child<SS_ShareBonus>(root, "ShareBonusMark");
	}

	// A stage button: its character, weapon and labels.
	static void stageButton(GameObject field, int stage)
	{
		SS_StageButton button = Child<SS_StageButton>(field, "Stage" + stage.ToString("00"));
		button.stageNum = stage;
		Set(button, "charactorRoot", Child<UIWidget>(button.gameObject, "Charactor"));
		Set(button, "weaponRoot", Child<UIWidget>(button.gameObject, "Weapon"));
		Set(button, "rankLabel", Child<UILabel>(button.gameObject, "Rank"));
		Set(button, "costHealathLabel", Child<UILabel>(button.gameObject, "CostHealth"));
		Set(button, "bossLabel", Child<UILabel>(button.gameObject, "Boss"));
		Set(button, "starSprite", Child<UISprite>(button.gameObject, "Star"));
	}

	static SS_LevelClearDisp.LevelClearView levelClearView(GameObject parent)
	{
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
			shareButton = Child<UIButton>(parent, "ShareButton"),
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

using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static HostTools;

// J05 Stage select: level tabs, stage buttons, and what a stage button opens.
public class J05_StageSelect : HostTest
{
	static GameController Controller { get { return Singleton<GameController>.Instance; } }

	// The button of a stage on its level's map (19 stages a level).
	static SS_StageButton Stage(int stageNum)
	{
		StageSelectManager manager = LaterRun.Screen<StageSelectManager>();
		Transform field = Get<SS_FitScalingStageField>(manager, "stageFieldLv" + ((stageNum - 1) / 19 + 1)).transform;
		return field.FindChild("Stage" + stageNum.ToString("00")).GetComponent<SS_StageButton>();
	}

	static bool TabShown(StageSelectManager manager, int lv)
	{
		return Get<SS_GameLvChange>(manager, "lv" + lv + "Button").gameObject.activeSelf;
	}

	// ScrollMoveCamera, a map dragged by touch: a drag one way flings on with the speed of all of it
	// (1.5 over 0.1 s with factor 120 gives 0.125, less 3% a frame).
	[Fact]
	public void ScrollCameraFlingsOnAfterAOneWayDrag()
	{
		ScrollMoveCamera cam = new GameObject("Map").AddComponent<ScrollMoveCamera>();
		cam.moveMax = new Vector2(100, 0);
		cam.transform.localPosition = new Vector3(50, 0, 0);
		EngineHost.Step();
		cam.onTouchDown(new Vector2());
		for (int i = 0; i < 3; i++)
		{
			EngineHost.Step();
			cam.onDragging(new Vector2(), new Vector2(-50, 0));
		}
		cam.onTouchUp(new Vector2());
		EngineHost.Step();
		Assert.Equal(51.5f + 0.125f * 0.97f, cam.transform.localPosition.x, 3);
	}

	[Fact]
	public void J05_StageSelect_NewPlayerOpensBattleStart()
	{
		LaterRun.ToStageSelect();
		StageSelectManager manager = LaterRun.Screen<StageSelectManager>();
		Assert.True(TabShown(manager, 1));
		Assert.False(TabShown(manager, 2));
		Assert.False(TabShown(manager, 3));
		// The tabs' level selector sits below the ad icons (100 high).
		Assert.Equal(-210, Get<SS_GameLvChange>(manager, "lv1Button").transform.parent.GetComponent<UIWidget>().topAnchor.absolute);
		// Only stage 1 is playable: its button shows its cost; no weapon before the first win.
		SS_StageButton stage1 = Stage(1);
		Assert.True(stage1.gameObject.activeInHierarchy);
		Assert.False(Stage(2).gameObject.activeSelf);
		Assert.Equal("-1", Get<UILabel>(stage1, "costHealathLabel").text);
		Assert.False(Get<UIWidget>(stage1, "weaponRoot").gameObject.activeSelf);

		Tap(stage1);
		Assert.True(LaterRun.MovedTo("BattleStartting"));
		Assert.Equal(1, Controller.stageNum);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	// Too little health opens the heal-lack window (its OK opens the main frame's heal window); a
	// loadout of support weapons only shows the equip error. Neither moves.
	[Fact]
	public void StageButtonRefusesOnHealthLackAndNoAttackWeapon()
	{
		LaterRun.ToStageSelect();
		StageSelectManager manager = LaterRun.Screen<StageSelectManager>();
		SS_HealLackWindow healLack = Get<SS_HealLackWindow>(manager, "healthLackWindow");
		GameObject equipError = Get<ErrorMessageBoard>(manager, "equipError").gameObject;
		Singleton<PlayerDataManager>.Instance.changeWeapon(0, WeaponTypeEnum.Shield_A);

		Tap(Stage(1));
		Assert.True(equipError.activeSelf);
		Assert.False(healLack.isShowWindow());

		Singleton<HealthManager>.Instance.useHealth(Constants.Setting.HEALTH_MAX);
		Tap(Stage(1));
		Assert.True(healLack.isShowWindow());
		// Its buttons come once the window has opened.
		GameObject ok = healLack.transform.FindChild("Frame/Buttons/OKButton").gameObject;
		Assert.True(EngineHost.StepUntil(() => ok.activeInHierarchy, 30));
		Tap(ok.transform);
		Assert.False(healLack.isShowWindow());
		Assert.True(EngineHost.StepUntil(() => LaterRun.MainFrame().isShowHealWindow(), 60));
		EngineHost.Step(60);
		Assert.Equal("StageSelect", Controller.currentScene);
		Assert.False(equipError.activeSelf);
	}

	// Back from a battle: a won stage's button shows its drop weapon. The first win of stage 19 opens
	// stage 20: the level 2 tab shows and the level-clear display plays; a tap ends it and the level 2
	// help opens. Stage 39 opens level 3.
	[Fact]
	public void FirstLevelClearOpensTabAndDisplay()
	{
		LaterRun.ToStageSelect();
		Stage(1).onClick();
		Assert.True(LaterRun.MovedTo("BattleStartting"));
		Singleton<StageDataManager>.Instance.stageClear(1, 30f, 1f, 1f);
		Singleton<StageDataManager>.Instance.stageClear(19, 30f, 1f, 1f);
		Controller.backtoBattleScene();
		Assert.True(LaterRun.MovedTo("StageSelect"));
		StageSelectManager manager = LaterRun.Screen<StageSelectManager>();
		Assert.True(TabShown(manager, 2));
		Assert.False(TabShown(manager, 3));
		// Stage 1 won perfectly shows its drop weapon, rank and star; it opened stage 2.
		Assert.Equal(1, Get<UIWidget>(Stage(1), "weaponRoot").transform.childCount);
		Assert.Equal("C", Get<UILabel>(Stage(1), "rankLabel").text);
		Assert.True(Get<UISprite>(Stage(1), "starSprite").gameObject.activeSelf);
		Assert.True(Stage(2).gameObject.activeSelf);

		SS_LevelClearDisp.LevelClearView view = Get<SS_LevelClearDisp.LevelClearView>(Get<SS_LevelClearDisp>(manager, "levelClearDisp"), "level1View");
		Assert.True(view.clearImage.gameObject.activeSelf);
		Assert.True(EngineHost.StepUntil(() => view.untouchPanel.GetComponent<UIEventTrigger>() != null, 600));
		Assert.True(view.lateDisps[0].activeSelf);
		// Its share button tells of the clear.
		EngineHost.Send(view.shareButton.gameObject, "OnClick");
		Assert.StartsWith("レベル1のマップをクリアしたッピ！\n", SocialConnector.Shares.Last().text);
		EngineHost.Send(view.untouchPanel.gameObject, "OnClick");
		EngineHost.Step(2);
		Assert.False(view.clearImage.gameObject.activeSelf);
		HelpWindow help = Singleton<HelpWindow>.Instance;
		Assert.True(help.isShowHelp());
		Assert.True(Get<GameObject[]>(help, "helps")[(int)HelpEnum.UnlockLevel2Map].activeSelf);
		Assert.False(GameFlagState.Instance.getFlag(GameFlagEnum.FirstLevel1Cleared));

		// The level 2 tab shows the level 2 map with stage 20.
		Tap(Get<SS_GameLvChange>(manager, "lv2Button"));
		Assert.True(Stage(20).gameObject.activeInHierarchy);
		Assert.False(Get<UIPanel>(manager, "gameLv1").gameObject.activeSelf);

		Singleton<StageDataManager>.Instance.stageClear(38, 30f, 1f, 1f);
		LaterRun.MainFrame().equipBtnClicked();
		Assert.True(LaterRun.MovedTo("EquipAndStatus"));
		LaterRun.Screen<EquipStatusManager>().returnButtonPushed();
		Assert.True(LaterRun.MovedTo("StageSelect"));
		Assert.True(TabShown(manager, 3));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static HostTools;

// J03: screen moves through the main frame and GameController: the old root is parked in the pool
// and reused, one move at a time, none to the same screen or off the tutorial's path; the back key
// closes the heal, level-up and help windows first, then goes to the screen; the main frame follows
// health, level, EXP and coins.
public class J03_ScreenMoves : HostTest
{
	static GameController Game { get { return Singleton<GameController>.Instance; } }

	static MainFrameManager Frame { get { return GameObject.FindGameObjectWithTag(TagName.MainFrameManager).GetComponent<MainFrameManager>(); } }

	static GameObject Root(string screen)
	{
		return Get<Dictionary<string, GameObject>>(Game, "sceneObjectsHash")[screen];
	}

	static void Click(string button)
	{
		EngineHost.Send(Frame.transform.FindChild(button).gameObject, "OnClick");
	}

	static void BackKey()
	{
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
	}

	[Fact]
	public void J03_ScreenMoves_PoolReuseAndRefusals()
	{
		LaterRun.Saves(true);
		GameHost.Boot();
		GameHost.ToStageSelect();
		GameObject stageSelect = Root("StageSelect");
		GameObject shop = Root("ShopEntrance");
		Transform pool = GameObject.Find("ObjectPool").transform;

		Click("Footer/ShopButton");
		// Refused while that move runs.
		Click("Footer/EquipButton");
		Game.gotoCoinShopScene();
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("ShopEntrance"), 300));
		Assert.Same(shop, Root("ShopEntrance"));
		Assert.True(stageSelect.transform.parent == pool && !stageSelect.activeSelf);
		Assert.Null(shop.transform.parent);

		// Refused to the screen already shown.
		Game.gotoShopEntranceScene();
		Assert.False(Get<bool>(Game, "nextScene"));
		Assert.Equal("StageSelect", Game.preScene);

		// The back key closes the screen's notice first, then goes back to stage select, reused.
		SE_AttentionWindow notice = Get<SE_AttentionWindow>(shop.GetComponent<ShopEntranceManager>(), "attentionWindow");
		Assert.True(notice.isShow());
		BackKey();
		Assert.False(notice.isShow());
		Assert.Equal("ShopEntrance", Game.currentScene);
		BackKey();
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("StageSelect"), 300));
		Assert.Same(stageSelect, GameObject.FindGameObjectWithTag("SceneManager"));
		Assert.True(shop.transform.parent == pool && !shop.activeSelf);
		Assert.True(Frame.isShow);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: ") || l.StartsWith("Error: "));
	}

	[Fact]
	public void J03_ScreenMoves_BackKeyClosesWindowsFirst_MainFrameFollowsData()
	{
		LaterRun.Saves(true);
		GameHost.Boot();
		GameHost.ToStageSelect();
		MainFrameManager frame = Frame;
		HealthManager health = Singleton<HealthManager>.Instance;

		health.useHealth(5);
		Assert.Equal(string.Format("{0,3} / {1,3}", health.getMaxHealth() - 5, health.getMaxHealth()), Get<UILabel>(frame, "healthLabel").text);
		int coins = Singleton<CoinManager>.Instance.currentCoinNum();
		Singleton<CoinManager>.Instance.addCoin(35);
		UILabel coinLabel = Get<MF_DispCoinLabel>(frame, "coinLabel").GetComponent<UILabel>();
		Assert.Equal(coins.ToString(), coinLabel.text);
		Assert.True(EngineHost.StepUntil(() => coinLabel.text == (coins + 35).ToString(), 30));
		PlayerDataManager player = Singleton<PlayerDataManager>.Instance;
		int lv = player.getLv();
		player.addEXPAnimation(player.getNextEXP() - player.getCurrentLvEXP());
		Assert.True(EngineHost.StepUntil(() => LvUpWindow.Instance.isShowWindow(), 60));
		EngineHost.Step(60);
		Assert.Equal(string.Format("LV {0,3}", lv + 1), Get<UILabel>(frame, "lvLabel").text);
		Assert.Equal(string.Format("{0,6} / {1,6}", 0, player.getNextEXP()), Get<UILabel>(frame, "expLabel").text);

		Click("Header/HealButton");
		Assert.True(EngineHost.StepUntil(() => frame.isShowHealWindow(), 30));
		HelpWindow.Instance.disp(HelpEnum.BattleHelp1, null);

		BackKey();
		Assert.True(EngineHost.StepUntil(() => !frame.isShowHealWindow(), 30));
		Assert.True(LvUpWindow.Instance.isShowWindow() && HelpWindow.Instance.isShowHelp());
		BackKey();
		Assert.True(!LvUpWindow.Instance.isShowWindow() && HelpWindow.Instance.isShowHelp());
		BackKey();
		Assert.False(HelpWindow.Instance.isShowHelp());
		// Then the screen itself: stage select offers the exchanger's finish view and stays.
		int finishViews = ExchangerPluginAndroid.Calls.Count;
		BackKey();
		Assert.Equal(finishViews + 1, ExchangerPluginAndroid.Calls.Count);
		Assert.True(GameHost.IsShown("StageSelect"));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: ") || l.StartsWith("Error: "));
	}

	[Fact]
	public void J03_ScreenMoves_TutorialAllowsOnlyItsPath()
	{
		GameHost.Boot();
		GameHost.ToStageSelect();
		// During the first help pages no screen may open.
		Click("Footer/ShopButton");
		Game.gotoEquipScene();
		Game.gotoBattleStartScene(1);
		EngineHost.Step(30);
		Assert.True(GameHost.IsShown("StageSelect"));

		for (int i = 0; i < 3; i++)
			HelpWindow.Instance.hide();
		Assert.Equal(TutorialStepEnum.WaitBattleStart, Game.tutorialStep);
		// Waiting for the first battle: the shop stays shut, the battle start opens.
		Game.gotoShopEntranceScene();
		Assert.Equal("StageSelect", Game.currentScene);
		Game.gotoBattleStartScene(1);
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("BattleStartting"), 300));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: ") || l.StartsWith("Error: "));
	}
}

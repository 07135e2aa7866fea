using UnityEngine;
using Xunit;
using static HostTools;

// J06 Battle start: enemy info, item use buttons, start and return.
public class J06_BattleStart : HostTest
{
	static GameController Controller { get { return Singleton<GameController>.Instance; } }
	static HealthManager Health { get { return Singleton<HealthManager>.Instance; } }
	static ItemManager Items { get { return Singleton<ItemManager>.Instance; } }

	// From stage select, stage 1's button with a weapon equipped and some of an item.
	static BattleStartManager ToBattleStart(SpecialItemEnum item, int num)
	{
		LaterRun.ToStageSelect();
		Items.addItem(item, num);
		LaterRun.Screen<StageSelectManager>().stageButtonClicked(1);
		Assert.True(LaterRun.MovedTo("BattleStartting"));
		return LaterRun.Screen<BattleStartManager>();
	}

	static BS_UseItemButton ItemButton(BattleStartManager manager, SpecialItemEnum item)
	{
		foreach (BS_UseItemButton b in Get<BS_UseItemButton[]>(manager, "itemUseButtons"))
			if (Get<SpecialItemEnum>(b, "item") == item) return b;
		return null;
	}

	[Fact]
	public void J06_BattleStart_EnemyInfoItemsAndStart()
	{
		BattleStartManager manager = ToBattleStart(SpecialItemEnum.AtkUp, 2);
		Assert.Equal(1, Get<UIWidget>(manager, "enemyRoot1").transform.childCount);
		Assert.Equal(0, Get<UIWidget>(manager, "enemyRoot2").transform.childCount);

		// Enemy info: stage 1's enemy, its nest, no record before a win; closed by its button.
		EnemyInfoWindow info = Get<EnemyInfoWindow>(manager, "enemyInfo");
		Tap(manager, "EnemyInfoButton");
		Assert.True(info.isShow());
		Assert.Equal(Singleton<StageDataManager>.Instance.getStageData(1).charName, Get<UILabel>(info, "enemyNameLabel").text);
		Assert.Equal("--:--", Get<UILabel>(info, "timeLabel").text);
		Assert.Equal(2, Get<UIWidget>(info, "nest1Root").transform.childCount);
		Assert.False(Get<UISprite>(info, "star2Sprite").gameObject.activeSelf);
		info.closeButtonTouched();
		Assert.True(EngineHost.StepUntil(() => !info.isShow(), 60));

		// Item buttons show the counts; one with none offers the shop instead.
		BS_UseItemButton atkUp = ItemButton(manager, SpecialItemEnum.AtkUp);
		BS_UseItemButton expUp = ItemButton(manager, SpecialItemEnum.BattleEXPUp);
		Assert.Equal("2", Get<UILabel>(atkUp, "itemNumLabel").text);
		Assert.False(Get<UISprite>(atkUp, "itemPlusSprite").gameObject.activeSelf);
		Assert.Equal("0", Get<UILabel>(expUp, "itemNumLabel").text);
		Assert.True(Get<UISprite>(expUp, "itemPlusSprite").gameObject.activeSelf);
		EngineHost.Send(atkUp.gameObject, "OnClick");
		Assert.True(Get<UISprite>(atkUp, "checkMarkSprite").gameObject.activeSelf);

		// Start pays the stage's health and uses the chosen item once, however often it is tapped.
		int health = Health.getCurrentHealth();
		Tap(manager, "StartButton");
		Tap(manager, "StartButton");
		Assert.Equal(health - Singleton<StageDataManager>.Instance.getStageData(1).costHealth, Health.getCurrentHealth());
		Assert.Equal(1, Items.currentItemNum(SpecialItemEnum.AtkUp));
		Assert.Equal("Battle", Controller.currentScene);
		Assert.True(EngineHost.StepUntil(() => GameObject.FindGameObjectWithTag("BattleManager") != null, 60));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	// BS_FitTween sets its tween's ends when it starts: from toPos + fromDiff to toPos.
	[Fact]
	public void FitTweenSetsItsEndsAtStart()
	{
		TweenPosition tween = new GameObject("Fit").AddComponent<TweenPosition>();
		BS_FitTween fit = tween.gameObject.AddComponent<BS_FitTween>();
		Set(fit, "tweenPos", tween);
		Set(fit, "toPos", new Vector3(10, 0, 0));
		Set(fit, "fromDiff", new Vector3(0, -50, 0));
		EngineHost.Step();
		Assert.Equal(new Vector3(10, -50, 0), tween.from);
		Assert.Equal(new Vector3(10, 0, 0), tween.to);
	}

	// A stage of four enemies shows the fourth in the info window's nest 4.
	[Fact]
	public void EnemyInfoShowsAFourthEnemy()
	{
		BattleStartManager manager = ToBattleStart(SpecialItemEnum.AtkUp, 0);
		StageDataSO stage = Singleton<StageDataManager>.Instance.getStageData(1);
		stage.enemyPrefabs = new[] { stage.enemyPrefabs[0], stage.enemyPrefabs[0], stage.enemyPrefabs[0], stage.enemyPrefabs[0] };
		Tap(manager, "EnemyInfoButton");
		Assert.Equal(2, Get<UIWidget>(Get<EnemyInfoWindow>(manager, "enemyInfo"), "nest4Root").transform.childCount);
	}

	// Return goes back to stage select and pays nothing; an item picked is not used, and a button
	// with no items opens the item shop instead.
	[Fact]
	public void ReturnPaysNothingAndEmptyItemOpensShop()
	{
		BattleStartManager manager = ToBattleStart(SpecialItemEnum.HPUp, 1);
		int health = Health.getCurrentHealth();
		EngineHost.Send(ItemButton(manager, SpecialItemEnum.HPUp).gameObject, "OnClick");
		Tap(manager, "ReturnButton");
		Assert.True(LaterRun.MovedTo("StageSelect"));
		Assert.Equal(health, Health.getCurrentHealth());
		Assert.Equal(1, Items.currentItemNum(SpecialItemEnum.HPUp));

		LaterRun.Screen<StageSelectManager>().stageButtonClicked(1);
		Assert.True(LaterRun.MovedTo("BattleStartting"));
		EngineHost.Send(ItemButton(manager, SpecialItemEnum.GetRare).gameObject, "OnClick");
		Assert.True(LaterRun.MovedTo("ItemShop"));
	}
}

using System;
using UnityEngine;
using Xunit;

// The Prefabs/Common managers a test needs, one object each as their prefabs hold them (ExpManager
// with its tables, PushNotificationManager with FelloPush), built as a scene load does and started.
public static class DataManagers
{
	public static void Build(params Type[] managers)
	{
		EngineHost.Build(() =>
		{
			foreach (Type t in managers)
			{
				GameObject go = HostTools.Child(null, t.Name);
				Add(go, t);
				if (t == typeof(ExpManager)) { Add(go, typeof(LvUpEXPTable)); Add(go, typeof(StageEXPTable)); }
				if (t == typeof(PushNotificationManager)) Add(go, typeof(FelloPush));
			}
		});
		EngineHost.Step();
	}

	static void Add(GameObject go, Type t)
	{
		typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(go, null);
	}
}

// The rules of the player's data that the jobs rest on.
public class PlayerDataRules : HostTest
{
	// Status points come from the level; a raise costs its new value, a lowering gives it back.
	[Fact]
	public void StatusPointsAreRefusedOnLackAndKeptInBounds()
	{
		DataManagers.Build(typeof(SaveManager), typeof(ExpManager), typeof(PlayerDataManager));
		PlayerDataManager player = Singleton<PlayerDataManager>.Instance;
		// Every point starts at 1, its floor; level 1's one point cannot pay 2 for 1 -> 2.
		Assert.Equal(1, player.getLv());
		Assert.Equal(PlayerDataManager.ChangeStatusResultEnum.PointLack, player.changeHP(true));
		Assert.Equal(PlayerDataManager.ChangeStatusResultEnum.Limit, player.changeHP(false));
		Assert.Equal(PlayerDataManager.ChangeStatusResultEnum.Limit, player.changeSize(false));
		// Level 2 brings a second point: size 2 costs 2 and opens a fourth weapon slot.
		player.addEXPAnimation(player.getNextEXP());
		Assert.Equal(2, player.getLv());
		Assert.Equal(PlayerDataManager.ChangeStatusResultEnum.OK, player.changeSize(true));
		Assert.Equal(4, player.getNestStatus().equipWeapons.Length);
		Assert.Equal(PlayerDataManager.ChangeStatusResultEnum.PointLack, player.changeSpeed(true));
		// Nothing goes past STATUS_MAX.
		player.DebugChangeLv(Constants.Setting.LV_MAX);
		while (player.changeSpeed(true) == PlayerDataManager.ChangeStatusResultEnum.OK) { }
		Assert.Equal(Constants.Setting.STATUS_MAX, player.getNestPointData().speed);
		Assert.Equal(PlayerDataManager.ChangeStatusResultEnum.Limit, player.changeSpeed(true));

		Restart();
		DataManagers.Build(typeof(SaveManager), typeof(ExpManager), typeof(PlayerDataManager));
		player = Singleton<PlayerDataManager>.Instance;
		Assert.Equal((2, Constants.Setting.STATUS_MAX), (player.getNestPointData().size, player.getNestPointData().speed));
	}

	// A player's weapon: atk and hp from the type's base by their points, aspd inverted; rank names.
	[Fact]
	public void EquipWeaponStatsFollowPointsAndRank()
	{
		DataManagers.Build(typeof(SaveManager), typeof(WeaponDataManager));
		BaseWeaponData b = Singleton<WeaponDataManager>.Instance.getBaseWeaponData(WeaponTypeEnum.MachineGun_A);
		EquipWeaponData low = new EquipWeaponData(WeaponTypeEnum.MachineGun_A, true, 1, 1, 1, 1);
		EquipWeaponData top = new EquipWeaponData(WeaponTypeEnum.MachineGun_A, true, Constants.Setting.RANK_MAX, Constants.Setting.RANK_MAX, Constants.Setting.RANK_MAX, Constants.Setting.RANK_MAX);
		Assert.Equal((b.minATK, b.minHP, b.lateAspd), (low.atk, low.hp, low.aspd));
		Assert.Equal((b.maxATK, b.maxHP, b.fastAspd), (top.atk, top.hp, top.aspd));
		Assert.Equal(b.firstAtkTime, top.firstAtkTime);
		EquipWeaponData mid = new EquipWeaponData(WeaponTypeEnum.MachineGun_A, true, Constants.Setting.RANK_B, 4, 4, 4);
		float rate = 3f / (Constants.Setting.RANK_MAX - 1);
		Assert.Equal(b.minATK + (b.maxATK - b.minATK) * rate, mid.atk, 4);
		Assert.Equal(b.lateAspd - (b.lateAspd - b.fastAspd) * rate, mid.aspd, 4);
		Assert.Equal(("C", "B", "A", "S"), (low.rankName, mid.rankName,
			new EquipWeaponData(WeaponTypeEnum.MachineGun_A, true, Constants.Setting.RANK_A, 1, 1, 1).rankName, top.rankName));
	}

	// Win and lose records, high-score flags, the next stage and the level-clear flags.
	[Fact]
	public void StageClearRecordsAndOpensTheNextStage()
	{
		DataManagers.Build(typeof(SaveManager), typeof(ExpManager), typeof(ItemManager), typeof(ChallengeManager), typeof(GameFlagState), typeof(StageDataManager),
			typeof(PlayerDataManager), typeof(AnalyticsManager), typeof(LobiService), typeof(TRankRanking));
		StageDataManager stages = Singleton<StageDataManager>.Instance;
		Assert.False(stages.getStageClearData(2).playable);
		// The rates are cut to 1/100 as BattleManager does; exactly 1 is a perfect.
		ClearReturnData first = stages.stageClear(1, MathMy.ToRoundDown(30.129f, 2), MathMy.ToRoundDown(0.509f, 2), MathMy.ToRoundDown(0.5f, 2));
		Assert.True(first.isHighScore && first.isTimeHighScore && first.isBrakePerHighScore && first.isLifePerHighScore);
		Assert.False(first.isFirstPerfect);
		Assert.True(stages.getStageClearData(2).playable);
		Assert.False(stages.getStageClearData(3).playable);
		StageSaveData one = stages.getStageClearData(1);
		Assert.Equal((1, first.getScore, 30.12f, 0.5f), (one.winCount, one.higeScore, one.fastestTime, one.bestBrakePer));

		ClearReturnData perfect = stages.stageClear(1, 40f, MathMy.ToRoundDown(1f, 2), 1f);
		Assert.True(perfect.isFirstPerfect && perfect.isHighScore && perfect.isBrakePerHighScore);
		Assert.False(perfect.isTimeHighScore);
		Assert.True(perfect.getEXP > first.getEXP);
		ClearReturnData again = stages.stageClear(1, 50f, 1f, 1f);
		Assert.False(again.isFirstPerfect || again.isHighScore || again.isTimeHighScore || again.isBrakePerHighScore || again.isLifePerHighScore);
		Assert.Equal((3, true, 30.12f), (one.winCount, one.perfectCleared, one.fastestTime));

		Assert.True(stages.stageFailed(2) > 0);
		Assert.Equal(1, stages.getStageClearData(2).loseCout);
		ChallengeManager challenges = Singleton<ChallengeManager>.Instance;
		Assert.Equal((3, 1, 1), (challenges.getCount(ChallengeIDEnum.BattleWin), challenges.getCount(ChallengeIDEnum.PerfectClearStar), challenges.getCount(ChallengeIDEnum.BattleLose)));

		// Stage 20 opening clears level 1; the last stage's first win clears level 3.
		stages.DebugStagePlayable(19);
		stages.stageClear(19, 10f, 1f, 1f);
		Assert.True(stages.getStageClearData(20).playable);
		Assert.True(Singleton<GameFlagState>.Instance.getFlag(GameFlagEnum.FirstLevel1Cleared));
		Assert.False(Singleton<GameFlagState>.Instance.getFlag(GameFlagEnum.FirstLevel2Cleared));
		stages.stageClear(stages.maxStageNum(), 10f, 1f, 1f);
		Assert.True(Singleton<GameFlagState>.Instance.getFlag(GameFlagEnum.FirstLevel3Cleared));

		Restart();
		DataManagers.Build(typeof(SaveManager), typeof(StageDataManager));
		Assert.Equal((3, 1), (Singleton<StageDataManager>.Instance.getStageClearData(1).winCount, Singleton<StageDataManager>.Instance.getStageClearData(2).loseCout));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	// Items: None refused, capped at ITEM_MAX and refused there, use refused on lack; coins: use refused on lack, capped at COIN_MAX.
	[Fact]
	public void ItemsAndCoinsKeepTheirLimits()
	{
		DataManagers.Build(typeof(SaveManager), typeof(ItemManager), typeof(CoinManager));
		ItemManager items = Singleton<ItemManager>.Instance;
		Assert.Equal(ChangeItemResultEnum.Unvalid_Item, items.addItem(SpecialItemEnum.None, 1));
		Assert.Equal(ChangeItemResultEnum.Add_OK, items.addItem(SpecialItemEnum.AtkUp, Constants.Setting.ITEM_MAX - 1));
		Assert.Equal(ChangeItemResultEnum.Add_OK, items.addItem(SpecialItemEnum.AtkUp, 5));
		Assert.Equal(ChangeItemResultEnum.Item_Max, items.addItem(SpecialItemEnum.AtkUp, 1));
		Assert.Equal(Constants.Setting.ITEM_MAX, items.currentItemNum(SpecialItemEnum.AtkUp));
		Assert.Equal(ChangeItemResultEnum.UseFailed_ItemLack, items.useItem(SpecialItemEnum.HPUp, 1));
		Assert.Equal(ChangeItemResultEnum.Used_OK, items.useItem(SpecialItemEnum.AtkUp, 1));
		Assert.True(items.getUsedItemData().usedATKUP);
		Assert.False(items.getUsedItemData().usedHPUP);
		items.resetUseItemData();
		Assert.False(items.getUsedItemData().usedATKUP);

		CoinManager coins = Singleton<CoinManager>.Instance;
		Assert.Equal(ChangeCoinResultEnum.UseFailed_CoinLack, coins.useCoin(1));
		coins.addCoin(Constants.Setting.COIN_MAX);
		coins.addCoin(10);
		Assert.Equal(Constants.Setting.COIN_MAX, coins.currentCoinNum());
		Assert.Equal(ChangeCoinResultEnum.UseFailed_CoinLack, coins.useCoin(Constants.Setting.COIN_MAX + 1));
		Assert.Equal(ChangeCoinResultEnum.Used_OK, coins.useCoin(Constants.Setting.COIN_MAX));
		Assert.Equal(0, coins.currentCoinNum());

		Restart();
		DataManagers.Build(typeof(SaveManager), typeof(ItemManager));
		Assert.Equal(Constants.Setting.ITEM_MAX - 1, Singleton<ItemManager>.Instance.currentItemNum(SpecialItemEnum.AtkUp));
	}
}

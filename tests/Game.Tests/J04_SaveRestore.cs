/*
 * Exercises SaveManager's persisted game data through xUnit. The tests check what a first load
 * returns and writes, that saved values come back after Restart and a second Boot, and that reset
 * and delete calls bring the defaults back. They also check that fractional stage values survive a
 * German number format, and that stored text that fails to parse is replaced by defaults. Each
 * test calls Boot before touching Save, and again after every Restart. The last test writes
 * malformed lines straight through ES2.SaveRaw and reads EngineHost.LogLines to see whether
 * loading reported errors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

// J04 Save and restore: SaveManager over ES2 and PlayerPrefs.
public class J04_SaveRestore : HostTest
{
	/// <summary>
	/// A property rather than a stored field, so each use reads
	/// Singleton&lt;SaveManager&gt;.Instance again, including after Restart and a second Boot.
	/// </summary>
	static SaveManager Save { get { return Singleton<SaveManager>.Instance; } }

	// loadStageScore sizes its list by StageDataManager.maxStageNum.
	static void Boot()
	{
		DataManagers.Build(typeof(SaveManager), typeof(StageDataManager));
	}

	[Fact]
	public void J04_SaveRestore_SavesLoadsResetsAcrossRestart()
	{
		Boot();
		// Missing keys give their defaults and write them (the times and the id come back as written).
		Assert.True(Save.loadBGM());
		Assert.Equal(0, Save.loadCoinCount());
		Assert.Equal(Constants.Setting.HEALTH_MAX, Save.loadHealthCount());
		Assert.False(Save.loadShopUser());
		Assert.Equal(TutorialStepEnum.TutorialBegin, SaveManager.TutorialStep.load());
		List<StageSaveData> stages = Save.loadStageScore();
		// 57 stage entries come back, and only the first one starts playable, as the next two
		// checks require.
		Assert.Equal(57, stages.Count);
		Assert.True(stages[0].playable);
		Assert.False(stages[1].playable);
		NestPointData nest = Save.loadNestPointData();
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { nest.size, nest.HP, nest.weaponATK, nest.weaponHP, nest.speed });
		Assert.Equal(new[] { WeaponTypeEnum.MachineGun_A, WeaponTypeEnum.None, WeaponTypeEnum.None }, Save.loadCurrentEquipsData());
		Dictionary<WeaponTypeEnum, EquipWeaponData> weapons = Save.loadWeaponPointData();
		Assert.True(weapons[WeaponTypeEnum.MachineGun_A].haveWeapon);
		Assert.False(weapons[WeaponTypeEnum.Missile_A].haveWeapon);
		Dictionary<GameFlagEnum, bool> flags = Save.loadGameFlags();
		Assert.DoesNotContain(true, flags.Values);
		Assert.Empty(SaveManager.ChallengeCount.load());
		Assert.Empty(SaveManager.ChallengeCleared.load());
		Assert.False(SaveManager.OptionBattleSpeed.load());
		Assert.Equal(1, SaveManager.LastPlayLevel.load());
		// These three are captured here and never saved by the test, so the checks after Restart
		// prove that the first load stored them rather than making new ones on each load.
		DateTime login = SaveManager.LoginBonus.load(), timer = Save.loadHealthTimer();
		string userID = Save.loadUserID();

		// Each setting saved.
		Save.saveBGM(false);
		// Five over COIN_MAX is saved, but COIN_MAX is expected after the restart, so the count is
		// capped somewhere between this save and the load below.
		Save.saveCoinCount(Constants.Setting.COIN_MAX + 5);
		Save.saveHealthCount(3);
		Save.saveShopUser(true);
		Save.saveItemCount(SpecialItemEnum.AtkUp, 7);
		Save.saveReview(new ReviewData { reviewedVersion = 1.5f, notDispMessage = true, count = 4 });
		SaveManager.TutorialStep.save(TutorialStepEnum.WinHelp);
		// The list returned by loadStageScore is edited in place and saved as a whole.
		stages[0].winCount = 2;
		stages[0].higeScore = 2500;
		stages[0].fastestTime = 45.5f;
		stages[1].playable = true;
		Save.saveStageScore(stages);
		Save.saveNestPointData(new NestPointData { size = 2, HP = 3, weaponATK = 4, weaponHP = 5, speed = 2, type = NestTypeEnum.Triple });
		// Four slots are saved and the check after Restart expects all four back, so the stored
		// length is kept rather than cut to the default three.
		Save.saveCurrentEquipsData(new[] { WeaponTypeEnum.Beam_A, WeaponTypeEnum.None, WeaponTypeEnum.MachineGun_A, WeaponTypeEnum.Laser_B });
		// Going by the check after Restart, the constructor arguments after the type map to
		// haveWeapon, rank, atk_point, hp_point and aspd_point.
		weapons[WeaponTypeEnum.Missile_A] = new EquipWeaponData(WeaponTypeEnum.Missile_A, true, 7, 5, 6, 7);
		Save.saveWeaponPointData(weapons);
		flags[GameFlagEnum.FirstEquipView] = true;
		Save.saveGameFlags(flags);
		SaveManager.ChallengeCount.save(new Dictionary<ChallengeIDEnum, int> { { ChallengeIDEnum.BattleWin, 5 } });
		SaveManager.ChallengeCleared.save(new Dictionary<string, bool> { { "BattleWin", true } });
		SaveManager.OptionBattleSpeed.save(true);
		SaveManager.LastPlayLevel.save(3);

		// Everything after this point must come from storage, because Boot builds the managers
		// again.
		Restart();
		Boot();
		Assert.False(Save.loadBGM());
		Assert.Equal(Constants.Setting.COIN_MAX, Save.loadCoinCount());
		Assert.Equal(3, Save.loadHealthCount());
		Assert.True(Save.loadShopUser());
		Assert.Equal(7, Save.loadItemCount(SpecialItemEnum.AtkUp));
		ReviewData review = Save.loadReview();
		// Comparing one tuple reports all three review fields in a single failure message.
		Assert.Equal((1.5f, true, 4), (review.reviewedVersion, review.notDispMessage, review.count));
		Assert.Equal(TutorialStepEnum.WinHelp, SaveManager.TutorialStep.load());
		stages = Save.loadStageScore();
		Assert.Equal((true, 2, 2500, 45.5f, true), (stages[0].playable, stages[0].winCount, stages[0].higeScore, stages[0].fastestTime, stages[1].playable));
		nest = Save.loadNestPointData();
		Assert.Equal(new[] { 2, 3, 4, 5, 2 }, new[] { nest.size, nest.HP, nest.weaponATK, nest.weaponHP, nest.speed });
		Assert.Equal(NestTypeEnum.Triple, nest.type);
		Assert.Equal(new[] { WeaponTypeEnum.Beam_A, WeaponTypeEnum.None, WeaponTypeEnum.MachineGun_A, WeaponTypeEnum.Laser_B }, Save.loadCurrentEquipsData());
		EquipWeaponData missile = Save.loadWeaponPointData()[WeaponTypeEnum.Missile_A];
		Assert.Equal((true, 7, 5, 6, 7), (missile.haveWeapon, missile.rank, missile.atk_point, missile.hp_point, missile.aspd_point));
		Assert.True(Save.loadGameFlags()[GameFlagEnum.FirstEquipView]);
		Assert.Equal(5, SaveManager.ChallengeCount.load()[ChallengeIDEnum.BattleWin]);
		Assert.True(SaveManager.ChallengeCleared.load()["BattleWin"]);
		Assert.True(SaveManager.OptionBattleSpeed.load());
		Assert.Equal(3, SaveManager.LastPlayLevel.load());
		Assert.Equal(login, SaveManager.LoginBonus.load());
		Assert.Equal(timer, Save.loadHealthTimer());
		Assert.Equal(userID, Save.loadUserID());

		// Each reset brings the default back.
		Save.resetBGM();
		// TutorialStep and OptionBattleSpeed are cleared with delete rather than a reset method,
		// and their loads below still give the defaults.
		Save.resetCoinCount();
		Save.resetHealthCount();
		Save.resetShopUser();
		Save.resetItemCount(SpecialItemEnum.AtkUp);
		Save.resetReview();
		Save.resetStageScore();
		Save.resetNestPointData();
		Save.resetCurrentEquipsData();
		Save.resetWeaponPointData();
		Save.resetGameFlags();
		SaveManager.TutorialStep.delete();
		SaveManager.OptionBattleSpeed.delete();
		Save.deleteUserID();
		Assert.True(Save.loadBGM());
		Assert.Equal(0, Save.loadCoinCount());
		Assert.Equal(Constants.Setting.HEALTH_MAX, Save.loadHealthCount());
		Assert.False(Save.loadShopUser());
		Assert.Equal(0, Save.loadItemCount(SpecialItemEnum.AtkUp));
		Assert.Equal(0, Save.loadReview().count);
		Assert.Equal(0, Save.loadStageScore()[0].winCount);
		Assert.Equal(1, Save.loadNestPointData().HP);
		// After resetCurrentEquipsData the four saved slots go back to three.
		Assert.Equal(3, Save.loadCurrentEquipsData().Length);
		Assert.False(Save.loadWeaponPointData()[WeaponTypeEnum.Missile_A].haveWeapon);
		Assert.False(Save.loadGameFlags()[GameFlagEnum.FirstEquipView]);
		Assert.Equal(TutorialStepEnum.TutorialBegin, SaveManager.TutorialStep.load());
		Assert.False(SaveManager.OptionBattleSpeed.load());
		// deleteUserID makes the next loadUserID return a different id.
		Assert.NotEqual(userID, Save.loadUserID());
	}

	// A phone whose language writes a decimal comma keeps the stages' fractional times and rates.
	[Fact]
	public void StageScoreFractionsSurviveADecimalCommaLocale()
	{
		// The culture is kept and put back in finally, so de-DE, which writes 45.5 as "45,5",
		// cannot leak into other tests.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Boot();
			List<StageSaveData> stages = Save.loadStageScore();
			stages[0].fastestTime = 45.5f;
			stages[0].bestHPPer = 0.8f;
			Save.saveStageScore(stages);
			Restart();
			Boot();
			stages = Save.loadStageScore();
			Assert.Equal((45.5f, 0.8f), (stages[0].fastestTime, stages[0].bestHPPer));
		}
		finally { CultureInfo.CurrentCulture = culture; }
	}

	// A stored line that does not parse is replaced by the default, which is written back.
	[Fact]
	public void StoredLinesThatDoNotParseFallBackToDefaults()
	{
		Boot();
		ES2Settings es2 = new ES2Settings();
		// Lines are split by "\n" and fields end with a comma. The first line is well formed, but
		// "x" stands in a numeric field of the second line. The check below expects winCount 0 and
		// all 57 default entries, so one bad line discards the whole stored list, not just that
		// line.
		ES2.SaveRaw("1,3,0,0,1200,45.5,0.8,1,\n1,x,0,0,0,0,0,0,", "StageScore", es2);
		// "four" is not an integer, so the stored size of 2 is dropped and the default size of 1
		// is expected.
		ES2.SaveRaw("2,3,four,1,1,0,", "MyNestPointData", es2);
		// "?" does not name a weapon, so the default three slots are expected instead of the
		// stored ones.
		ES2.SaveRaw("5,?,", "MyCurrentEquipsData", es2);
		// The second line names no WeaponTypeEnum value, so the well-formed MachineGun_A line is
		// expected to be dropped too, which gives the default rank of 1.
		ES2.SaveRaw("MachineGun_A,1,3,2,2,2,\nNoSuchWeapon,1,3,2,2,2,", "MyWeaponPointData", es2);
		// Neither "1" nor "flag" is expected to yield a true FirstEquipView; the check below
		// expects false.
		ES2.SaveRaw("1,1,\nflag,1,", "GameFlagsData", es2);
		// Although BattleWin is a real ChallengeIDEnum name, ChallengeCount.load is expected to
		// return empty, so this text does not give the entry that save writes for BattleWin with
		// 5.
		ES2.SaveRaw("BattleWin,5,", "ChallengeCount", es2);

		List<StageSaveData> stages = Save.loadStageScore();
		Assert.Equal((57, true, 0), (stages.Count, stages[0].playable, stages[0].winCount));
		Assert.Equal(1, Save.loadNestPointData().size);
		Assert.Equal(new[] { WeaponTypeEnum.MachineGun_A, WeaponTypeEnum.None, WeaponTypeEnum.None }, Save.loadCurrentEquipsData());
		Assert.Equal(1, Save.loadWeaponPointData()[WeaponTypeEnum.MachineGun_A].rank);
		Assert.False(Save.loadGameFlags()[GameFlagEnum.FirstEquipView]);
		Assert.Empty(SaveManager.ChallengeCount.load());
		// Only the stage failure's log line is checked by its wording; the other fallbacks are
		// checked through their loaded values alone.
		Assert.Contains(EngineHost.LogLines, l => l.StartsWith("Error: loadStageScore failed"));

		// The defaults were written back: they load now without errors.
		EngineHost.LogLines.Clear();
		Save.loadStageScore();
		Save.loadNestPointData();
		Save.loadCurrentEquipsData();
		Save.loadWeaponPointData();
		Save.loadGameFlags();
		SaveManager.ChallengeCount.load();
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Error: ") || l.StartsWith("Exception: "));
	}
}

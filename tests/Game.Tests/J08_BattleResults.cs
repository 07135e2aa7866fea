using System.Linq;
using UnityEngine;
using Xunit;

// J08 Battle results: BattleManager.playerWin / playerLose as the battle calls them when a side is
// left without nests, here at once after the start (full HP, no enemy weapon broken): the records,
// EXP and level, the drop weapon granted or chosen, the next stage, and the saves on the way back.
// Stage 1 (StageEXPDatas): base 20, time 10 over a 60 s target, break 10, life 10, score 1000 a part.
public class J08_BattleResults : HostTest
{
	static StageDataManager Stages { get { return Singleton<StageDataManager>.Instance; } }
	static WeaponDataManager Weapons { get { return Singleton<WeaponDataManager>.Instance; } }
	static SaveManager Saves { get { return Singleton<SaveManager>.Instance; } }

	static BattleWinWindow Won(BattleManager battle)
	{
		battle.playerWin();
		Assert.True(EngineHost.StepUntil(() => BattleRun.Shown(battle, "winWindow"), 120));
		RecordingEnded();
		return HostTools.Get<BattleWinWindow>(battle, "winWindow");
	}

	// The result buttons wait until the battle's recording has ended.
	static void RecordingEnded()
	{
		Assert.True(EngineHost.StepUntil(() => !Singleton<LobiService>.Instance.isRecCapturing(), 90));
	}

	// A result window's OK button, as the player taps it.
	static void OK(MonoBehaviour window)
	{
		EngineHost.Send(HostTools.Get<UIButton>(window, "okButton").gameObject, "OnClick");
	}

	// The window still follows the player's EXP.
	static bool Hears(MonoBehaviour window)
	{
		return HostTools.Get<System.Delegate>(Singleton<PlayerDataManager>.Instance.getEXPEvent, "events").GetInvocationList().Any(d => d.Target == window);
	}

	static BattleWinWindow.WindowItem Item(BattleWinWindow win, string item)
	{
		return HostTools.Get<BattleWinWindow.WindowItem>(win, item);
	}

	[Fact]
	public void J08_BattleResults_WinRecordsExpDropAndSaves()
	{
		GameController gc = BattleRun.Boot();
		BattleManager battle = BattleRun.Enter(gc);
		BattleWinWindow win = Won(battle);
		StageSaveData clear = Stages.getStageClearData(1);
		float time = clear.fastestTime;
		Assert.InRange(time, 0f, 0.1f);
		Assert.Equal(1, clear.winCount);
		Assert.Equal(0f, clear.bestBrakePer);
		Assert.Equal(1f, clear.bestHPPer);
		Assert.False(clear.perfectCleared);
		Assert.Equal((int)(1000 * (60 - time) / 60) + 0 + 1000, clear.higeScore);
		Assert.True(Stages.getStageClearData(2).playable);
		Assert.False(Stages.getStageClearData(3).playable);
		Assert.Equal(1, Saves.loadStageScore()[0].winCount);

		// EXP: base, time and life, no break and no perfect bonus; 30 reaches level 2.
		int exp = (int)(20 + 10 * (60 - time) / 60 + 0 + 10);
		Assert.Equal("+" + exp, Item(win, "EXPItem").scoreLabel.text);
		Assert.Equal(exp, Saves.loadPlayerExp());
		Assert.Equal(2, Singleton<PlayerDataManager>.Instance.getLv());
		Assert.True(EngineHost.StepUntil(() => Item(win, "EXPItem").popObject.activeSelf, 60));
		Assert.True(Item(win, "timeItem").popObject.activeSelf);
		Assert.False(HostTools.Get<UILabel>(win, "clearBonus").gameObject.activeSelf);

		// The drop is new: granted at once, with a rank up to RANK_B (HP + break rate 1), saved on return.
		EquipWeaponData drop = Weapons.getEquipWeaponData(WeaponTypeEnum.Missile_A);
		Assert.True(drop.haveWeapon);
		Assert.InRange(drop.rank, 1, Constants.Setting.RANK_B);
		Assert.False(Saves.loadWeaponPointData()[WeaponTypeEnum.Missile_A].haveWeapon);
		// Its video share posts the battle's video; its OK lets go of the EXP and shows the weapon.
		EngineHost.Send(HostTools.Get<UIButton>(win, "videoShareButton").gameObject, "OnClick");
		Assert.StartsWith("PresentPost(", LobiPlugin.Calls.Last());
		Assert.True(Hears(win));
		OK(win);
		Assert.False(Hears(win));
		Assert.True(BattleRun.Shown(battle, "getWeaponWindow"));
		Assert.False(BattleRun.Shown(battle, "winWindow"));
		// Shown once more, the window still holds one weapon icon.
		GetWeaponWindow getWindow = HostTools.Get<GetWeaponWindow>(battle, "getWeaponWindow");
		getWindow.init(drop);
		EngineHost.Step();
		Assert.Equal(1, HostTools.Get<UIWidget>(getWindow, "iconRoot").transform.childCount);
		Tap(battle, "GetWeaponWindow/OKButton");
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("StageSelect"), 300));
		EquipWeaponData saved = Saves.loadWeaponPointData()[WeaponTypeEnum.Missile_A];
		Assert.True(saved.haveWeapon);
		Assert.Equal(drop.rank, saved.rank);

		// A second win: less EXP for a repeat, no new time record, and the drop is chosen against the
		// one held.
		battle = BattleRun.Enter(gc);
		win = Won(battle);
		Assert.Equal(2, Stages.getStageClearData(1).winCount);
		int exp2 = (int)((20 + 10 * (60 - time) / 60 + 0 + 10) * 0.9f);
		Assert.Equal("+" + exp2, Item(win, "EXPItem").scoreLabel.text);
		Assert.Equal(exp + exp2, Saves.loadPlayerExp());
		Assert.False(Item(win, "timeItem").popObject.activeSelf);
		OK(win);
		Tap(battle, "GetWeaponWindow/OKButton");
		Assert.True(BattleRun.Shown(battle, "selectWeaponWindow"));
		Assert.Same(drop, Weapons.getEquipWeaponData(WeaponTypeEnum.Missile_A));
		EquipWeaponData second = HostTools.Get<EquipWeaponData>(battle, "newWeapon");
		// Shown once more, each side still holds one weapon icon.
		SelectWeaponWindow select = HostTools.Get<SelectWeaponWindow>(battle, "selectWeaponWindow");
		select.init(drop, second);
		EngineHost.Step();
		Assert.Equal(1, HostTools.Get<SelectWeaponWindow.WeaponItem>(select, "oldItem").iconRoot.transform.childCount);
		Tap(battle, "SelectWeaponWindow/NewButton");
		Assert.Same(second, Weapons.getEquipWeaponData(WeaponTypeEnum.Missile_A));
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("StageSelect"), 300));
		Assert.Equal(second.rank, Saves.loadWeaponPointData()[WeaponTypeEnum.Missile_A].rank);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	[Fact]
	public void J08_BattleResults_LoseGivesExpAndTheLoseFlag()
	{
		GameController gc = BattleRun.Boot();
		BattleManager battle = BattleRun.Enter(gc);
		battle.playerLose(true);
		Assert.True(EngineHost.StepUntil(() => BattleRun.Shown(battle, "loseWindow"), 120));

		// 30% of the base EXP; the loss is counted, nothing opens.
		Assert.Equal(6, Saves.loadPlayerExp());
		Assert.Equal(1, Stages.getStageClearData(1).loseCout);
		Assert.Equal(0, Stages.getStageClearData(1).winCount);
		Assert.False(Stages.getStageClearData(2).playable);
		BattleLoseWindow lose = HostTools.Get<BattleLoseWindow>(battle, "loseWindow");
		BattleLoseWindow.WindowItem item = HostTools.Get<BattleLoseWindow.WindowItem>(lose, "EXPItem");
		Assert.Equal("+6", item.scoreLabel.text);

		RecordingEnded();
		OK(lose);
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("StageSelect"), 300));
		Assert.True(Singleton<GameFlagState>.Instance.getFlag(GameFlagEnum.BattleLose));
		Assert.True(Saves.loadGameFlags()[GameFlagEnum.BattleLose]);
		Assert.Equal(1, Saves.loadStageScore()[0].loseCout);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}

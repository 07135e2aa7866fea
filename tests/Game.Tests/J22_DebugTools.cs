using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;
using static HostTools;

// J22 Debug tools: in a debug build the Cheat menu's IMGUI buttons change the player's data, and
// MyDebug and DebugLogConsole keep the log they show; a release build removes them.
public class J22_DebugTools : HostTest
{
	// Clicks the Cheat menu's buttons in turn, one IMGUI pass each.
	static void Click(params string[] labels)
	{
		foreach (string label in labels)
		{
			EngineHost.ClickGUIButton(label);
			EngineHost.DrawGUI();
		}
	}

	static int CountLines(IEnumerable lines, string text)
	{
		int n = 0;
		foreach (object line in lines)
		{
			object t = line is string s ? s : line.GetType().GetField("text").GetValue(line);
			if (((string)t).Contains(text)) n++;
		}
		return n;
	}

	[Fact]
	public void J22_DebugTools_CheatMenuAndLogInADebugBuild()
	{
		EngineHost.IsDebugBuild = true;
		GameHost.Boot();
		Assert.NotNull(Cheat.Instance);
		PlayerDataManager player = PlayerDataManager.Instance;

		Click(" >> Lv Exp", "Set Lv 15");
		Assert.Equal(15, player.getLv());
		Click(" << Menu", " >> Weapon", "GetAllWeapon RankMax");
		Assert.True(WeaponDataManager.Instance.getEquipWeaponData(WeaponTypeEnum.Thunder_C).haveWeapon);
		Assert.Equal(Constants.Setting.RANK_MAX, WeaponDataManager.Instance.getEquipWeaponData(WeaponTypeEnum.Beam_B).rank);
		Click(" << Menu", " >> Coin", "Coin Max");
		Assert.Equal(Constants.Setting.COIN_MAX, CoinManager.Instance.currentCoinNum());
		Click(" << Menu", " >> Item", "Item Max");
		Assert.Equal(Constants.Setting.ITEM_MAX, ItemManager.Instance.currentItemNum(SpecialItemEnum.GetRare));
		Click(" << Menu", " >> Stage", "AllStage Playable");
		Assert.True(StageDataManager.Instance.getStageClearData(57).playable);
		Click(" << Menu", " >> OtherTest", "Challenge AllMax");
		ChallengeData challenge = ChallengeManager.Instance.getChallengeData(ChallengeManager.Instance.getIDList()[0]);
		Assert.Equal(challenge.clearCount, ChallengeManager.Instance.getCount(challenge.challengeID));

		// Escape hides the menu: its buttons do nothing until it is shown again.
		Click(" << Menu", " >> Reset");
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Click("reset AllSave");
		Assert.Equal(15, player.getLv());
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Click("reset AllSave");
		Assert.Equal(1, player.getLv());
		Assert.False(WeaponDataManager.Instance.getEquipWeaponData(WeaponTypeEnum.Thunder_C).haveWeapon);
		Assert.Equal(0, CoinManager.Instance.currentCoinNum());
		Assert.False(StageDataManager.Instance.getStageClearData(57).playable);
		Assert.Equal(0, ChallengeManager.Instance.getCount(challenge.challengeID));

		// The console keeps Unity's log and is shown from the menu; MyDebug keeps its own lines once drawn.
		DebugLogConsole console = Object.FindObjectOfType(typeof(DebugLogConsole)) as DebugLogConsole;
		Debug.LogWarning("J22 console line");
		Assert.Equal(1, CountLines(Get<IEnumerable>(console, "logs"), "J22 console line"));
		Click("Show My Log");
		Assert.True(console.isShow);
		MyDebug.Log("J22 overlay line");
		IEnumerable overlay = (IEnumerable)typeof(MyDebug).GetField("logs", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.Equal(1, CountLines(overlay, "J22 overlay line"));
		Assert.Contains("J22 overlay line", EngineHost.LogLines);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	[Fact]
	public void J22_DebugTools_ReleaseBuildRemovesThem()
	{
		GameHost.Boot();
		Assert.Null(Cheat.Instance);
		Assert.Null(Object.FindObjectOfType(typeof(DebugLogConsole)));
		Assert.Null(MyDebug.Instance);
		Click(" >> Coin", "Coin Max");
		Assert.Equal(0, CoinManager.Instance.currentCoinNum());
	}
}

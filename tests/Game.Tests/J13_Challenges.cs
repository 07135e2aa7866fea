using UnityEngine;
using Xunit;
using static HostTools;

// J13 Challenges: ChallengeManager counts from battle results, the popup queue, and the challenge
// window of the ranking screen.
public class J13_Challenges : HostTest
{
	static ChallengeManager Challenges { get { return Singleton<ChallengeManager>.Instance; } }

	[Fact]
	public void J13_Challenges_ClearPopupAwardOnceAndSaved()
	{
		LaterRun.ToStageSelect(false);
		Transform queue = GameObject.FindGameObjectWithTag(TagName.ChallengePopupQueue).transform;
		StageDataManager stages = Singleton<StageDataManager>.Instance;
		// Nine lost battles of the ten: counted, not cleared.
		for (int i = 0; i < 9; i++)
			stages.stageFailed(1);
		Assert.Equal(9, Challenges.getCount(ChallengeIDEnum.BattleLose));
		EngineHost.Step();
		Assert.Equal(0, queue.childCount);

		// The tenth clears it during the move to the ranking screen: the popup waits for the move.
		GameObject.FindGameObjectWithTag(TagName.MainFrameManager).GetComponent<MainFrameManager>().rankingBtnClicked();
		stages.stageFailed(1);
		EngineHost.Step(3);
		Assert.Equal(0, queue.childCount);
		RankingViewManager ranking = ShopPath.Shown<RankingViewManager>("Ranking");
		EngineHost.Step(2);
		Assert.Equal("七転び八起き", Get<UILabel>(queue.GetChild(0).GetComponent<ChallengePopUI>(), "titleLabel").text);
		Assert.True(EngineHost.StepUntil(() => queue.childCount == 0, 300));

		// The window lists every challenge (a coin reward with its amount, no icon); the cleared
		// one's button gives its reward once.
		Challenges.getChallengeData("ItemUse").rewardID = ChallengeRewardIDEnum.PiyoCoin;
		ranking.challengeButtonTouched();
		ChallengeWindow window = Get<ChallengeWindow>(ranking, "challengeWindow");
		Transform grid = Get<UIGrid>(window, "tableRootGrid").transform;
		string[] ids = Challenges.getIDList();
		Assert.Equal(ids.Length, grid.childCount);
		ChallengeTable coinRow = grid.FindChild(System.Array.IndexOf(ids, "ItemUse") + "_challengeTable").GetComponent<ChallengeTable>();
		Assert.Equal("x 3", Get<UILabel>(coinRow, "rewardNum").text);
		Assert.Equal(0, Get<UIWidget>(coinRow, "rewardIconRoot").transform.childCount);
		ChallengeTable row = grid.FindChild(System.Array.IndexOf(ids, "BattleLose") + "_challengeTable").GetComponent<ChallengeTable>();
		GameObject getButton = Get<UIButton>(row, "getButton").gameObject;
		Assert.True(getButton.activeSelf);
		int hpUp = Singleton<ItemManager>.Instance.currentItemNum(SpecialItemEnum.HPUp);
		row.getButtonTouched();
		Challenges.award("BattleLose");
		Assert.Equal(hpUp + 3, Singleton<ItemManager>.Instance.currentItemNum(SpecialItemEnum.HPUp));
		Assert.False(getButton.activeSelf);
		Assert.Equal("1/" + ids.Length, Get<UILabel>(window, "clearCountLabel").text);
		// One not reached yet gives nothing.
		int exp = Singleton<SaveManager>.Instance.loadPlayerExp();
		Challenges.award("BattleWin");
		Assert.Equal(exp, Singleton<SaveManager>.Instance.loadPlayerExp());
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));

		// Counts and clears survive a restart; a cleared count stays at its target.
		Restart();
		DataManagers.Build(typeof(SaveManager), typeof(ChallengeManager), typeof(WeaponDataManager));
		Challenges.countUp(ChallengeIDEnum.BattleLose);
		Assert.Equal(10, Challenges.getCount(ChallengeIDEnum.BattleLose));
		Assert.True(Challenges.isCleared("BattleLose"));
		Assert.False(Challenges.isCleared("BattleWin"));

		// A weapon got counts GetRankS at rank S only.
		WeaponDataManager weapons = Singleton<WeaponDataManager>.Instance;
		weapons.getNewWeapon(weapons.createRandomWeapon(WeaponTypeEnum.Cannon_A, Constants.Setting.RANK_A, Constants.Setting.RANK_A));
		Assert.Equal(0, Challenges.getCount(ChallengeIDEnum.GetRankS));
		weapons.getNewWeapon(weapons.createRandomWeapon(WeaponTypeEnum.Cannon_A, Constants.Setting.RANK_MAX, Constants.Setting.RANK_MAX));
		Assert.Equal(1, Challenges.getCount(ChallengeIDEnum.GetRankS));
	}
}

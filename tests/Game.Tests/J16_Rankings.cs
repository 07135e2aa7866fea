using UnityEngine;
using Xunit;

// J16 Rankings: the Ranking screen's Lobi board, T-Rank board (release builds only) and challenge
// window, and the scores posted to both ranking services.
public class J16_Rankings : HostTest
{
	// The whole game past its tutorial, on the Ranking screen.
	static void ToRanking(bool debugBuild)
	{
		EngineHost.IsDebugBuild = debugBuild;
		LaterRun.ToStageSelect(false);
		Tap("RankingButton");
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("Ranking"), 300));
	}

	static void Tap(string button)
	{
		EngineHost.Send(GameObject.Find(button), "OnClick");
		EngineHost.Step();
	}

	[Fact]
	public void J16_Rankings_BoardsChallengesAndScores()
	{
		int boards = TRankUnity.Boards.Count, scores = TRankUnity.Scores.Count, lobi = LobiPlugin.Calls.Count;
		ToRanking(false);
		TRankRanking trank = TRankRanking.Instance;
		// T-Rank made ready with its five boards; the score board sorted high first, the time board low first.
		Assert.Equal(boards + 5, TRankUnity.Boards.Count);
		Assert.EndsWith("DESC 点 0", TRankUnity.Boards[boards].ToString());
		Assert.EndsWith("ASC 秒 2", TRankUnity.Boards[boards + 2].ToString());

		Tap("WorldRankButton");
		Assert.Equal("PresentRanking()", LobiPlugin.Calls[lobi]);
		Tap("TwitterRankButton");
		Assert.Contains("T-Rank stand-in: present ranking", EngineHost.LogLines);

		// The challenge window lists every challenge, none cleared yet, and closes.
		Tap("ChallengeButton");
		int challenges = ChallengeManager.Instance.getIDList().Length;
		Assert.Equal(challenges, GameObject.Find("Grid").transform.childCount);
		Assert.Equal("0/" + challenges, GameObject.Find("ClearCountLabel").GetComponent<UILabel>().text);
		Tap("CloseButton");
		Assert.Null(GameObject.Find("Grid"));

		// A win posts to both services, each board its record: the high scores' total, the perfect
		// clears, and over the stages won the average time and break and HP rates in percent.
		foreach (string board in new[] { "score", "perfect", "time", "break", "life" })
			HostTools.Set(trank, board == "score" ? "scoreRankinbBoard" : board + "RankingBoard", board);
		int score = StageDataManager.Instance.stageClear(1, 30f, 0.5f, 0.75f).getScore;
		scores = TRankUnity.Scores.Count;
		score += StageDataManager.Instance.stageClear(2, 50.5f, 1f, 1f).getScore;
		Assert.Equal("SendRanking(score, " + score + ")", LobiPlugin.Calls[LobiPlugin.Calls.Count - 1]);
		Assert.Equal(new[] { ("score", (double)score), ("perfect", 1.0), ("time", 40.25), ("break", 75.0), ("life", 87.5) },
			System.Linq.Enumerable.Skip(TRankUnity.Scores, scores));

		// A debug build keeps away from T-Rank: no boards, no board shown, no scores.
		Restart();
		boards = TRankUnity.Boards.Count;
		scores = TRankUnity.Scores.Count;
		ToRanking(true);
		Tap("TwitterRankButton");
		TRankRanking.Instance.postScoreRanking(1300);
		Assert.Equal(boards, TRankUnity.Boards.Count);
		Assert.Equal(scores, TRankUnity.Scores.Count);
		Assert.Contains("Error: T-Rank No Execute On Debug", EngineHost.LogLines);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}

// Stands in for the T-Rank ranking SDK. Nothing is sent or shown: the boards made ready and the
// scores sent are logged and kept for tests to read.
using System.Collections.Generic;
using UnityEngine;

public static class TRankUnity {
	static readonly List<TRBoardUnity> boards = new List<TRBoardUnity>();
	static readonly List<(string boardID, double score)> scores = new List<(string boardID, double score)>();

	/// <summary>The boards passed to readyTRank (read by tests).</summary>
	public static IReadOnlyList<TRBoardUnity> Boards { get { return boards; } }

	/// <summary>Every score sent, in order (read by tests).</summary>
	public static IReadOnlyList<(string boardID, double score)> Scores { get { return scores; } }

	public static void readyTRank(string appId, string appKey, TRBoardUnity[] boards, string inviteMessage, string twitterKey, string twitterSecret, bool debug){
		TRankUnity.boards.AddRange(boards);
		Debug.Log("T-Rank stand-in: ready " + appId + " with " + boards.Length + " boards, debug " + debug);
	}

	/// <summary>Shows nothing; logs the request.</summary>
	public static TRError presentRanking(bool animated){
		Debug.Log("T-Rank stand-in: present ranking");
		return TRError.NONE;
	}

	public static void sendScore(double score, string boardID){
		scores.Add((boardID, score));
		Debug.Log("T-Rank stand-in: score " + score + " to " + boardID);
	}
}

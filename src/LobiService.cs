using UnityEngine;

/// <summary>
/// Lobi の窓口: battle recording, video posts, chat and the ranking board.
/// </summary>
public class LobiService : Singleton<LobiService> {

	[SerializeField] private string rankingID = "score";

	//-----------------------------------------------------//
	// 録画

	public bool isRecSupported()
	{
		return LobiPlugin.IsSupported();
	}

	public bool isRecCapturing()
	{
		return LobiPlugin.IsCapturing();
	}

	public void recBegin(bool withMic)
	{
		if(!isRecSupported() || isRecCapturing()) return;
		LobiPlugin.StartCapturing(withMic);
	}

	// Called on every way out of a battle, so it only stops a running capture.
	public void recEnd()
	{
		if(!isRecCapturing()) return;
		LobiPlugin.StopCapturing();
	}

	// 録画の投稿画面
	public void recPostView(string title, string description, int score, string category)
	{
		LobiPlugin.PresentPost(title, description, score, category);
	}

	public void openPlayVideos()
	{
		LobiPlugin.PresentVideos();
	}

	//-----------------------------------------------------//
	// チャット・ランキング

	public void openChat()
	{
		LobiPlugin.PresentChat();
	}

	public void viewRankingBoard()
	{
		LobiPlugin.PresentRanking();
	}

	public void postScoreRanking(int score)
	{
		LobiPlugin.SendRanking(rankingID, score);
	}
}

/*
 * Sends scores to five T-Rank ranking boards and opens the ranking screen, skipping every T-Rank
 * call in debug builds. Start registers the boards with their titles, sort orders, units and
 * decimal places together with the app and Twitter keys. The post methods send int or float values
 * to the board ID set for each ranking, using the same serialized IDs that Start registered.
 */
using UnityEngine;

public class TRankRanking : Singleton<TRankRanking> {

    //Trank
    [SerializeField][Heading("T-Rank 設定項目")] string _hoge1;
    [SerializeField] string appId = string.Empty;
    [SerializeField] string appKey = string.Empty;

    // Twitter
    [SerializeField][Heading("Twitter Developer 設定項目")] string _hoge2;
    [SerializeField] string twitterKey = string.Empty;
    [SerializeField] string twitterSecret = string.Empty;

	//ランキングから招待メール飛ばすときの値
	[SerializeField][Heading("T-Rank 招待メッセージ")] string _hoge3;
	[SerializeField]
	[Multiline] string inviteMessage = "一緒にひよこでゴルフしない？ \n[Android] URL shortcut\n[iOS] URL shortcut";

    //ランキングデータの登録
    [SerializeField][Heading("ランキングボードID 設定項目")] string _hoge4;
	[SerializeField] string scoreRankinbBoard = string.Empty;
	[SerializeField] string perfectRankingBoard = string.Empty;
	[SerializeField] string timeRankingBoard = string.Empty;
	[SerializeField] string breakRankingBoard = string.Empty;
	[SerializeField] string lifeRankingBoard = string.Empty;


	/// <summary>
	/// 点数を順位ボードに送る
	/// </summary>
	/// <returns>The ranking.</returns>
	/// <param name="boardID">Board name.</param>
	/// <param name="score">送る値</param>
	
	public void postScoreRanking(int score){
		postNumberScore(scoreRankinbBoard, score);
    }

	public void postPerfectWinRanking(int num){
		postNumberScore(perfectRankingBoard, num);
	}
	
	/// <summary>
	/// Time is ranked ascending with 2 decimals, so a lower average ranks higher; float values use
	/// the float overload of postNumberScore.
	/// </summary>
	public void postTimeRanking(float time){
		postNumberScore(timeRankingBoard, time);
	}
	
	/// <summary>
	/// Break and life rates are ranked descending with 2 decimals and a percent unit; the value is
	/// sent as given, with no scaling here.
	/// </summary>
	public void postBreakPerRanking(float per){
		postNumberScore(breakRankingBoard, per);
	}

	public void postLifePerRanking(float per){
		postNumberScore(lifeRankingBoard, per);
	}

	/// <summary>
	/// 初期化
	/// </summary>
	void Start () {

        if (!Debug.isDebugBuild)
        {

            TRBoardUnity[] boards = {
			TRBoardUnity.getNumberBoard(scoreRankinbBoard, "スコアランキング", TRScoreOrder.DESC,"点", 0),
			TRBoardUnity.getNumberBoard(perfectRankingBoard, "ステージ100%クリアランキング", TRScoreOrder.DESC,"ステージ", 0),
			TRBoardUnity.getNumberBoard(timeRankingBoard, "タイム(平均)ランキング", TRScoreOrder.ASC,"秒", 2),
			TRBoardUnity.getNumberBoard(breakRankingBoard, "装備破壊率(平均)ランキング", TRScoreOrder.DESC,"％", 2),
			TRBoardUnity.getNumberBoard(lifeRankingBoard, "残り体力率(平均)ランキング", TRScoreOrder.DESC,"％", 2)
        };
        // The debug flag passed here is always false, since this branch runs only outside debug
        // builds.
        TRankUnity.readyTRank(appId, appKey, boards, inviteMessage, twitterKey, twitterSecret, Debug.isDebugBuild);
		
            Debug.Log("T-Rank initialized");
        }
	}

	/// <summary>
	/// ランキングボードを表示
	/// </summary>
	/// <returns>The ranking.</returns>
	public void viewRankingBoard(){
		if (!Debug.isDebugBuild) {
            // Logs any returned TRError other than NONE; in debug builds it only logs that T-Rank
            // does not run.
            TRError err = TRankUnity.presentRanking(true);
            if (err != TRError.NONE)
            {
                Debug.LogError(err.ToString());
            }
        }
        else
        {
            Debug.LogError("T-Rank No Execute On Debug");
        }
    }

	/// <summary>
	/// 点数を順位ボードに送る
	/// </summary>
	/// <returns>The ranking.</returns>
	/// <param name="boardID">Board name.</param>
	/// <param name="score">送る値</param>
	protected void postNumberScore( string boardID, int score){
        // Scores and perfect-win counts are ints and use this overload; the same debug check as
        // Start means nothing is sent to boards that were not registered.
        if (!Debug.isDebugBuild)
        {
            TRankUnity.sendScore(score, boardID);
        }
	}

	/// <summary>
	/// 点数を順位ボードに送る
	/// </summary>
	/// <returns>The ranking.</returns>
	/// <param name="boardID">Board name.</param>
	/// <param name="score">送る値</param>
	protected void postNumberScore( string boardID, float score){
        if (!Debug.isDebugBuild)
        {
            TRankUnity.sendScore(score, boardID);
        }
	}
}

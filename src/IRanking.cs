using UnityEngine;

/// <summary>
/// ランキングクラス規定
/// 
/// </summary>
public abstract class IRanking : MonoBehaviour {

	/// <summary>
	/// スコアランキングボードIDを取得
	/// </summary>
	/// <returns>The ranking.</returns>
	protected abstract string ScoreRankingBoardID();

	/// <summary>
	/// Perfect勝ちランキングボードIDを取得
	/// </summary>
	/// <returns>The ranking.</returns>
	protected abstract string PerfectWinRankingBoardID();

	/// <summary>
	/// 初期化処理
	/// 引数はクラスによって違う
	/// </summary>
	/// <returns>The ranking.</returns>
	protected abstract void initialize();

	/// <summary>
	/// ランキングボードを表示
	/// </summary>
	/// <returns>The ranking.</returns>
	public abstract void viewRankingBoard();

	/// <summary>
	/// 入力した関数を順位ボードに送る
	/// </summary>
	public void postScoreRanking(int score){
		// Each subclass supplies its own board ID and posting call.
		postNumberScore(ScoreRankingBoardID(), score);
	}

	/// <summary>
	/// Perfect勝ちランキングボードに送る
	/// </summary>
	public void postPerfectWinRanking(int num){
		postNumberScore(PerfectWinRankingBoardID(), num);
	}

	/// <summary>
	/// 点数を順位ボードに送る
	/// </summary>
	/// <returns>The ranking.</returns>
	/// <param name="boardID">Board name.</param>
	/// <param name="score">送る値</param>
	protected abstract void postNumberScore( string rankingID, int score);

	/// <summary>
	/// The object survives scene loads. initialize runs in Start, so it runs after every Awake.
	/// </summary>
	protected void Start () {
		DontDestroyOnLoad(gameObject);
		initialize();
	}
}

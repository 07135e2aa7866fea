/*
 * Ranking menu screen where two buttons open external ranking boards and a third opens the
 * ChallengeWindow.
 */
using UnityEngine;

public class RankingViewManager : ISceneManager
{
	[SerializeField] private ChallengeWindow challengeWindow;

	public override void initialize(int arg)
	{

	}

	public override void finalize()
	{
		// Leaving the screen closes the challenge window directly, skipping the open check that
		// hide makes.
		challengeWindow.hideNoAnimation();
	}

	public override void androidBackKeyPushed()
	{
		Singleton<GameController>.Instance.gotoStageSelectScene();
	}


	//成績のボタンが押された
	public void worldRankButtonTouched()
	{
		Singleton<LobiService>.Instance.viewRankingBoard();
	}

	//ツイートのボタンが押された
	public void twitterRankButtonTouched()
	{
		Singleton<TRankRanking>.Instance.viewRankingBoard();
	}

	//チャレンジボタンが押された
	public void challengeButtonTouched()
	{
		challengeWindow.show();
	}

	private void Awake()
	{
		Singleton<GameController>.Instance.dispMainFrame();
	}
}

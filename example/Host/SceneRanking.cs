// The Ranking scene: the root tagged SceneManager with RankingViewManager, the buttons to the Lobi
// board, the T-Rank board and the challenge window, and that window with its list (a ChallengeTable
// row prefab per challenge), clear count and close button.
using UnityEngine;
using static HostTools;

public static partial class GameScenes
{
	public static void Ranking()
	{
		GameObject root = Child(null, "Ranking", "SceneManager");
		RankingViewManager manager = root.AddComponent<RankingViewManager>();
		GameHost.Button(root, "WorldRankButton", manager, "worldRankButtonTouched");
		GameHost.Button(root, "TwitterRankButton", manager, "twitterRankButtonTouched");
		GameHost.Button(root, "ChallengeButton", manager, "challengeButtonTouched");

		ChallengeWindow window = Child<ChallengeWindow>(root, "ChallengeWindow");
		Set(manager, "challengeWindow", window);
		UIWidget frame = Child<UIWidget>(window.gameObject, "Frame");
		Set(window, "frame", frame);
		Set(window, "untouchPanel", Child<UIWidget>(window.gameObject, "UntouchPanel"));
		UIScrollView scroll = Child<UIScrollView>(frame.gameObject, "ScrollView");
		Set(window, "scrollView", scroll);
		Set(window, "tableRootGrid", Child<UIGrid>(scroll.gameObject, "Grid"));
		Set(window, "clearCountLabel", Child<UILabel>(frame.gameObject, "ClearCountLabel"));
		Set(window, "tablePrefab", GameHost.Placeholder("ChallengeTable", challengeTable).GetComponent<ChallengeTable>());
		GameHost.Button(frame.gameObject, "CloseButton", window, "hide");
	}

	static void challengeTable(GameObject go)
	{
		ChallengeTable table = go.AddComponent<ChallengeTable>();
		Set(table, "icon", Child<UISprite>(go, "Icon"));
		Set(table, "title", Child<UILabel>(go, "Title"));
		Set(table, "descript", Child<UILabel>(go, "Descript"));
		Set(table, "progressLabel", Child<UILabel>(go, "ProgressLabel"));
		UISlider bar = Child<UISlider>(go, "ProgressBar");
		bar.foregroundWidget = Child<UISprite>(bar.gameObject, "Foreground");
		Set(table, "progressBar", bar);
		Set(table, "rewardIconRoot", Child<UIWidget>(go, "RewardIconRoot"));
		Set(table, "rewardNum", Child<UILabel>(go, "RewardNum"));
		Set(table, "getButton", GameHost.Button(go, "GetButton", table, "getButtonTouched").GetComponent<UIButton>());
	}
}

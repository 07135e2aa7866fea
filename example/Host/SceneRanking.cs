// The Ranking scene: the root tagged SceneManager with RankingViewManager, the buttons to the Lobi
// board, the T-Rank board and the challenge window, and that window with its list (a ChallengeTable
// row prefab per challenge), clear count and close button.
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	public static void Ranking()
	{
		GameObject root = Child(null, "Ranking", "SceneManager");
		RankingViewManager manager = root.AddComponent<RankingViewManager>();
		Button(root, "WorldRankButton", manager, "worldRankButtonTouched");
		Button(root, "TwitterRankButton", manager, "twitterRankButtonTouched");
		Button(root, "ChallengeButton", manager, "challengeButtonTouched");

		ChallengeWindow window = Window<ChallengeWindow>(root, "ChallengeWindow");
		Set(manager, "challengeWindow", window);
		UIWidget frame = Get<UIWidget>(window, "frame");
		UIScrollView scroll = Child<UIScrollView>(frame.gameObject, "ScrollView");
		Set(window, "scrollView", scroll);
		Set(window, "tableRootGrid", Child<UIGrid>(scroll.gameObject, "Grid"));
		Set(window, "clearCountLabel", Child<UILabel>(frame.gameObject, "ClearCountLabel"));
		Set(window, "tablePrefab", Placeholder<ChallengeTable>("ChallengeTable", challengeTable));
		Button(frame.gameObject, "CloseButton", window, "hide");
	}

	static void challengeTable(ChallengeTable table)
	{
		GameObject go = table.gameObject;
		Set(table, "icon", Child<UISprite>(go, "Icon"));
		Set(table, "title", Child<UILabel>(go, "Title"));
		Set(table, "descript", Child<UILabel>(go, "Descript"));
		Set(table, "progressLabel", Child<UILabel>(go, "ProgressLabel"));
		Set(table, "progressBar", Slider(go, "ProgressBar"));
		Set(table, "rewardIconRoot", Child<UIWidget>(go, "RewardIconRoot"));
		Set(table, "rewardNum", Child<UILabel>(go, "RewardNum"));
		Set(table, "getButton", Button(go, "GetButton", table, "getButtonTouched").GetComponent<UIButton>());
	}
}

// The OtherLink scene: the root tagged SceneManager and a link button (OpenURL). src/ has no screen
// manager of its own for it, so the root carries RankingViewManager for the move and the back key
// (back to stage select), with its challenge window closed.
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	public const string OtherAppURL = "https://play.google.com/store/apps/details?id=example.otherapp";

	public static void OtherLink()
	{
		GameObject root = Child(null, "OtherLink", "SceneManager");
		RankingViewManager manager = root.AddComponent<RankingViewManager>();
		Set(manager, "challengeWindow", Window<ChallengeWindow>(root, "ChallengeWindow"));

		OpenURL link = Child<OpenURL>(root, "OtherAppButton");
		Set(link, "androidURL", OtherAppURL);
		link.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(link, "Open"));
	}
}

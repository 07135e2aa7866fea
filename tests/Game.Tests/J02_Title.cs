using System;
using UnityEngine;
using Xunit;
using static HostTools;

// J02: the title waits for its version check, resources and opening text before it takes a tap; the
// tap preloads the screens and opens stage select with the main frame; a first run then shows the
// tutorial's help pages 1-3 and saves the step, a later run the daily login bonus.
public class J02_Title : HostTest
{
	static GameController Game { get { return Singleton<GameController>.Instance; } }

	static string ShownHelp()
	{
		if (!HelpWindow.Instance.isShowHelp()) return null;
		GameObject[] helps = Get<GameObject[]>(HelpWindow.Instance, "helps");
		return ((HelpEnum)Array.FindIndex(helps, h => h.activeSelf)).ToString();
	}

	static void Click(string button)
	{
		EngineHost.Send(Get<GameObject>(HelpWindow.Instance, button), "OnClick");
	}

	[Fact]
	public void J02_Title_TapToStageSelect_TutorialThenLoginBonus()
	{
		GameHost.Boot();
		TitleManager title = GameObject.FindGameObjectWithTag(TagName.TitleManager).GetComponent<TitleManager>();
		GameObject tap = Get<UILabel>(title, "tapStartLabel").gameObject;
		title.tapScreen();
		Assert.True(EngineHost.StepUntil(() => {
			Assert.True(!tap.activeSelf || Get<bool>(title, "updateCheckFinish") && Get<bool>(title, "resourceLoadFinish") && Get<bool>(title, "telopFinish"));
			return tap.activeSelf;
		}, 600));
		// The early tap was refused: still on the title.
		Assert.Equal("Title", Game.currentScene);

		GameHost.ToStageSelect();
		Assert.Null(GameObject.FindGameObjectWithTag(TagName.TitleManager));
		Assert.True(GameObject.FindGameObjectWithTag(TagName.MainFrameManager).GetComponent<MainFrameManager>().isShow);
		Transform pool = GameObject.Find("ObjectPool").transform;
		foreach (string screen in new[] { "EquipAndStatus", "ShopEntrance", "CoinShop", "ItemShop", "BattleStartting" })
		{
			GameObject root = Get<System.Collections.Generic.Dictionary<string, GameObject>>(Game, "sceneObjectsHash")[screen];
			Assert.True(root.transform.parent == pool && !root.activeSelf, screen);
		}
		// The title's cut-in leaves once stage select is up.
		Transform top = GameObject.FindGameObjectWithTag(TagName.TopGUIRoot).transform;
		Assert.NotNull(top.FindChild("TitleCutinSprite(Clone)"));
		Assert.True(EngineHost.StepUntil(() => top.FindChild("TitleCutinSprite(Clone)") == null, 30));

		// First run: help pages 1 to 3, each two pages long; then the tutorial waits for its battle.
		Assert.Equal(TutorialStepEnum.FirstHelp, SaveManager.TutorialStep.load());
		foreach (string help in new[] { "FirstHelp1", "FirstHelp2", "FirstHelp3" })
		{
			Assert.Equal(help, ShownHelp());
			Click("nextButton");
			Assert.False(Get<GameObject>(HelpWindow.Instance, "nextButton").activeSelf);
			Click("closeButton");
		}
		Assert.Null(ShownHelp());
		Assert.Equal(TutorialStepEnum.WaitBattleStart, SaveManager.TutorialStep.load());

		// A later run: no help, the login bonus instead.
		Restart();
		GameHost.Boot();
		GameHost.ToStageSelect();
		UIWidget bonus = Get<UIWidget>(SS_LoginBonus.Instance, "frame");
		Assert.True(EngineHost.StepUntil(() => bonus.gameObject.activeSelf, 300));
		Assert.Null(ShownHelp());
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: ") || l.StartsWith("Error: "));
	}
}

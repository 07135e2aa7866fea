using UnityEngine;
using Xunit;
using static HostTools;

// J23 Other links, help and level-up windows: the first run's help pages closed by their buttons and
// the back key, each close calling back once; the level-up window on a level gained; the OtherLink
// screen's link.
public class J23_LinksHelpLvUp : HostTest
{
	static GameObject Page(HelpEnum help, int page)
	{
		return Get<GameObject[]>(HelpWindow.Instance, "helps")[(int)help].transform.GetChild(page).gameObject;
	}

	[Fact]
	public void J23_LinksHelpLvUp_HelpPagesLevelUpAndLink()
	{
		GameHost.Boot();
		GameHost.ToStageSelect();
		GameController gc = GameController.Instance;
		HelpWindow help = HelpWindow.Instance;
		GameObject next = Get<GameObject>(help, "nextButton");
		GameObject close = Get<GameObject>(help, "closeButton");

		// The first run opens help 1 on its first page; Next turns to the last page, where Close shows.
		Assert.True(help.isShowHelp());
		Assert.True(Page(HelpEnum.FirstHelp1, 0).activeSelf);
		Assert.False(Page(HelpEnum.FirstHelp1, 1).activeSelf);
		Assert.True(next.activeSelf);
		Assert.False(close.activeSelf);
		EngineHost.Send(next, "OnClick");
		Assert.True(Page(HelpEnum.FirstHelp1, 1).activeSelf);
		Assert.False(next.activeSelf);
		// Closing calls back, and the callback opens help 2; the back key closes helps 2 and 3.
		EngineHost.Send(close, "OnClick");
		Assert.True(Page(HelpEnum.FirstHelp2, 0).activeSelf);
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Assert.True(Page(HelpEnum.FirstHelp3, 0).activeSelf);
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Assert.False(help.isShowHelp());
		Assert.Equal(TutorialStepEnum.WaitBattleStart, gc.tutorialStep);

		// A help opened over another ends the first as if closed; each callback runs once.
		int first = 0, second = 0;
		help.disp(HelpEnum.UnlockLevel2Map, () => first++);
		help.disp(HelpEnum.UnlockLevel3Map, () => second++);
		Assert.Equal(1, first);
		help.hide();
		help.hide();
		Assert.Equal(1, second);
		Assert.False(help.isShowHelp());

		// EXP past the next level opens the level-up window with its sound; the back key closes it.
		LvUpWindow lvUp = LvUpWindow.Instance;
		PlayerDataManager player = PlayerDataManager.Instance;
		player.addEXPAnimation(player.getNextEXP());
		Assert.False(lvUp.isShowWindow());
		Assert.True(EngineHost.StepUntil(() => lvUp.isShowWindow(), 60));
		Assert.Equal("LV 2", Get<UILabel>(lvUp, "lvLabel").text);
		Assert.Contains(Get<MyAudioSource[]>(AudioManager.Instance, "SESources"), s => s.isPlaying && s.clip.name == "powerup05");
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Assert.False(lvUp.isShowWindow());
		Assert.True(GameHost.IsShown("StageSelect"));

		// The main frame's button opens the OtherLink screen; its link opens the URL; back returns.
		gc.tutorialStep = TutorialStepEnum.TutorialEnd;
		GameObject frame = GameObject.FindGameObjectWithTag(TagName.MainFrameManager);
		EngineHost.Send(frame.transform.FindChild("Footer/OtherLinkButton").gameObject, "OnClick");
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("OtherLink"), 120));
		EngineHost.Send(GameObject.Find("OtherAppButton"), "OnClick");
		Assert.Contains("Application.OpenURL: " + GameScenes.OtherAppURL, EngineHost.LogLines);
		EngineHost.PressKey(KeyCode.Escape);
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("StageSelect"), 120));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: ") || l.StartsWith("Error: "));
	}
}

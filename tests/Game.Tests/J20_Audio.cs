using UnityEngine;
using Xunit;
using static HostTools;

// J20 Audio: AudioManager's BGM (play, fade, switch, pitch) and SE through the game's callers, with the
// options' on/off and AudioTag's paths and volumes.
public class J20_Audio : HostTest
{
	static MyAudioSource Bgm { get { return Get<MyAudioSource>(AudioManager.Instance, "BGMSource"); } }

	static int PlayingSE(string clipName)
	{
		int n = 0;
		foreach (MyAudioSource s in Get<MyAudioSource[]>(AudioManager.Instance, "SESources"))
			if (s.isPlaying && s.clip.name == clipName) n++;
		return n;
	}

	[Fact]
	public void J20_Audio_BgmAndSeFollowScreensAndOptions()
	{
		GameHost.Boot();
		// The title plays its BGM at AudioTag's volume.
		Assert.True(Bgm.isPlaying);
		Assert.Equal("1456edit", Bgm.clip.name);
		Assert.Equal(1f, Bgm.source.volume);

		// Stage select fades the title out, then fades the menu BGM in (past the tutorial, so that the
		// battle below is open).
		GameController gc = GameController.Instance;
		gc.tutorialStep = TutorialStepEnum.TutorialEnd;
		GameHost.ToStageSelect();
		Assert.True(EngineHost.StepUntil(() => Bgm.isFadingOut, 60));
		EngineHost.Step(10);
		Assert.InRange(Bgm.source.volume, 0.1f, 0.9f);
		Assert.True(EngineHost.StepUntil(() => Bgm.clip.name == "1286edit" && Bgm.isFadingIn, 60));
		EngineHost.Step(10);
		Assert.InRange(Bgm.source.volume, 0.1f, 0.9f);
		Assert.True(EngineHost.StepUntil(() => !Bgm.isFadingIn, 60));
		Assert.True(Bgm.isPlaying);
		Assert.Equal(1f, Bgm.source.volume);

		// A button press and its release each play their SE.
		GameObject button = Child(null, "Button");
		button.AddComponent<Animator>();
		button.AddComponent<NGUIButton>();
		UICamera.currentTouch = new UICamera.MouseOrTouch { pressed = button };
		UICamera.hoveredObject = button;
		EngineHost.Send(button, "OnPress", true);
		EngineHost.Send(button, "OnPress", false);
		Assert.Equal(2, PlayingSE("pop_up_rnd_01"));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Error: "));

		// The options turn BGM and SE off (saved) and back on.
		OptionManager.Instance.BGMOn = false;
		OptionManager.Instance.SEOn = false;
		Assert.False(Bgm.isPlaying);
		Assert.Equal(0, PlayingSE("pop_up_rnd_01"));
		Assert.False(SaveManager.Instance.loadBGM());
		EngineHost.Send(button, "OnPress", true);
		Assert.Equal(0, PlayingSE("pop_up_rnd_01"));
		OptionManager.Instance.BGMOn = true;
		Assert.True(Bgm.isPlaying);
		Assert.Equal("1286edit", Bgm.clip.name);

		// In battle the BGM speeds up as the player's nests run low, and is back to normal at the end.
		BattleManager battle = BattleRun.Enter(gc);
		BB_PlayerNestControl player = battle.getPlayerNestControl()[0];
		Assert.Equal(1f, Bgm.source.pitch);
		player.damaged(player.maxHP * 0.65f);
		EngineHost.Step();
		Assert.Equal(1.25f, Bgm.source.pitch);
		player.damaged(player.maxHP * 0.2f);
		EngineHost.Step();
		Assert.Equal(1.5f, Bgm.source.pitch);
		Assert.True(EngineHost.StepUntil(() => battle.battleEnd, 120));
		Assert.Equal(1f, Bgm.source.pitch);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}

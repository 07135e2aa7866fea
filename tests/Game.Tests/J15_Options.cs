using UnityEngine;
using Xunit;

// J15 Options: the Option screen's switches, OptionManager applying and saving each setting.
public class J15_Options : HostTest
{
	// The whole game past its tutorial, on the Option screen.
	static void ToOption(bool speedUpBought = false)
	{
		LaterRun.Saves(false, () => {
			SaveManager.BattleSpeedUp.load();
			SaveManager.BattleSpeedUp.save(speedUpBought);
		});
		GameHost.Boot();
		GameHost.ToStageSelect();
		Tap("OptionButton");
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("Option"), 300));
		EngineHost.Step(10);
	}

	static void Tap(string button)
	{
		EngineHost.Send(GameObject.Find(button), "OnClick");
		EngineHost.Step(10);
	}

	// The switch's knob slid to off.
	static bool KnobOff(string name)
	{
		return GameObject.Find(name + "Knob").transform.localPosition.x == 40f;
	}

	[Fact]
	public void J15_Options_ToggledAppliedAndSavedAcrossRestart()
	{
		ToOption();
		OptionManager option = OptionManager.Instance;
		Assert.True(option.BGMOn && option.SEOn && option.PushNotifiOn && option.BattleRecOn);
		Assert.False(KnobOff("BGM"));
		Assert.True(KnobOff("BattleSpeed"));

		Tap("BGMButton");
		Tap("SEButton");
		Tap("PushButton");
		Tap("BattleRecButton");
		// Battle speed-up not bought: its switch does not take the tap.
		Tap("BattleSpeedButton");
		Assert.False(option.BGMOn || option.SEOn || option.PushNotifiOn || option.BattleRecOn || option.BattleSpeedOn);
		Assert.True(KnobOff("BGM") && KnobOff("SE") && KnobOff("Push") && KnobOff("BattleRec"));
		Assert.False(AudioManager.Instance.isBGMOn() || AudioManager.Instance.isSEOn());
		Assert.False(PushNotificationManager.Instance.isPushuNotifiOn());

		// After a restart the saved settings are applied again and shown; bought speed-up can be set.
		Restart();
		ToOption(true);
		option = OptionManager.Instance;
		Assert.False(option.BGMOn || option.SEOn || option.PushNotifiOn || option.BattleRecOn);
		Assert.False(AudioManager.Instance.isBGMOn() || AudioManager.Instance.isSEOn());
		Assert.False(PushNotificationManager.Instance.isPushuNotifiOn());
		Assert.True(KnobOff("BGM") && KnobOff("SE") && KnobOff("Push") && KnobOff("BattleRec"));
		Tap("BattleSpeedButton");
		Tap("BGMButton");
		Assert.True(option.BattleSpeedOn && option.BGMOn && AudioManager.Instance.isBGMOn());
		Assert.False(KnobOff("BattleSpeed") || KnobOff("BGM"));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}

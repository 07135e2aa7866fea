using System.Linq;
using NCMB;
using UnityEngine;
using Xunit;

// J17 Review reminder: ReviewReminder asks through its ReviewPanel every few returns from battle
// (GameController calls reviewDisp); each answer's effect.
public class J17_ReviewReminder : HostTest
{
	ReviewReminder reminder;
	ReviewPanel panel;
	UIWidget frame;

	void Boot()
	{
		EngineHost.Build(() =>
		{
			HostTools.Child<SaveManager>(null, "SaveManager");
			HostTools.Child<AnalyticsManager>(null, "AnalyticsManager");
			HostTools.Child<NativeDialogs>(null, "NativeDialogs");
			HostTools.Child<NiftyCloudService>(null, "NiftyCloudService");
			panel = HostTools.Child<ReviewPanel>(null, "ReviewPanel");
			frame = HostTools.Child<UIWidget>(panel.gameObject, "Frame");
			HostTools.Set(panel, "frame", frame);
			HostTools.Set(panel, "untouchPanel", HostTools.Child<UIWidget>(panel.gameObject, "Untouch"));
			reminder = HostTools.Child<ReviewReminder>(null, "ReviewReminder");
			reminder.gameObject.AddComponent<SendMail>();
			HostTools.Set(reminder, "reviewPanel", panel);
			HostTools.Set(reminder, "dispInterval", 3);
		});
		EngineHost.Step();
	}

	// Returns from battle; true when the panel came up on the last one.
	bool Returns(int times)
	{
		for (int i = 0; i < times; i++)
			reminder.reviewDisp();
		return EngineHost.StepUntil(() => frame.gameObject.activeSelf, 30);
	}

	[Fact]
	public void J17_ReviewReminder_AsksAndEachAnswerActs()
	{
		Boot();
		Assert.False(Returns(2));
		Assert.True(Returns(1));
		// Asked again while the panel is open: ignored, the open one still answers.
		Assert.True(Returns(1));

		// Later: counted afresh.
		panel.laterReviewTouched();
		Assert.False(Returns(2));
		Assert.True(Returns(1));

		// Four or five stars: the store page, and no more asking in this version.
		panel.starTouched(4);
		Assert.Contains("Application.OpenURL: " + Constants.GooglePlayURL, EngineHost.LogLines);
		Assert.False(Returns(6));

		// One to three stars: the player writes a message, it goes to the cloud, thanks are shown,
		// and asking stops.
		reminder.DebugReset();
		Assert.True(Returns(3));
		int saved = NCMBObject.Saved.Count;
		panel.starTouched(1);
		Assert.StartsWith("■評価:2\n■アプリバージョン:1.00\n", EngineHost.Keyboard.text);
		EngineHost.FinishKeyboard(EngineHost.Keyboard.text + "重い");
		EngineHost.Step(2);
		NCMBObject sent = NCMBObject.Saved.Skip(saved).Single();
		Assert.Equal("ReviewMessage", sent.ClassName);
		Assert.EndsWith("重い", (string)sent["Message"]);
		EngineHost.AnswerDialog("OK");
		Assert.False(Returns(6));

		// No: asking stops for good, across a restart too.
		reminder.DebugReset();
		Assert.True(Returns(3));
		panel.noReviewTouched();
		Restart();
		Boot();
		Assert.False(Returns(6));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	// The game's panel: a tap on its fifth star opens the store page.
	[Fact]
	public void FifthStarOpensTheStore()
	{
		GameHost.Boot();
		HostTools.Set(ReviewReminder.Instance, "dispInterval", 1);
		ReviewReminder.Instance.reviewDisp();
		ReviewPanel game = HostTools.Get<ReviewPanel>(ReviewReminder.Instance, "reviewPanel");
		Assert.True(EngineHost.StepUntil(() => HostTools.Get<UIWidget>(game, "frame").gameObject.activeSelf, 30));
		Tap(game, "Frame/Star5");
		Assert.Contains("Application.OpenURL: " + Constants.GooglePlayURL, EngineHost.LogLines);
	}
}

using System.Linq;
using UnityEngine;
using Xunit;
using static HostTools;

// J21 Sharing and battle video: SendSNSButton through SocialConnectorManager to the SocialConnector
// stand-in; LobiService's battle recording, video post, chat and videos to the Lobi stand-in.
public class J21_SharingVideo : HostTest
{
	[Fact]
	public void J21_SharingVideo_ShareAndBattleVideo()
	{
		GameController gc = BattleRun.Boot();

		// A share button, as on the level-clear display: text first, then with a screenshot.
		SendSNSButton button = null;
		EngineHost.Build(() => {
			button = Child<UIButton>(null, "ShareButton").gameObject.AddComponent<SendSNSButton>();
			Set(button, "message", "Stage 3 cleared");
			Set(button, "scene", "LevelClear");
		});
		EngineHost.Step();
		int shares = SocialConnector.Shares.Count;
		int hits = GoogleUniversalAnalytics.Instance.SentHits.Count;
		EngineHost.Send(button.gameObject, "OnClick");
		var share = SocialConnector.Shares.Last();
		Assert.StartsWith("Stage 3 cleared\n", share.text);
		Assert.Contains("#", share.text);
		Assert.Null(share.textureUrl);
		Assert.Contains("t=event&ec=Social&ea=ShareMessage&el=LevelClear", GoogleUniversalAnalytics.Instance.SentHits.Skip(hits));
		// The screenshot is shared once its capture has had time to be written.
		Set(button, "screenShot", true);
		EngineHost.Send(button.gameObject, "OnClick");
		Assert.Contains("Application.CaptureScreenshot: SSImage.jpg", EngineHost.LogLines);
		Assert.Equal(shares + 1, SocialConnector.Shares.Count);
		EngineHost.Step(12);
		Assert.Equal(shares + 2, SocialConnector.Shares.Count);
		Assert.Equal(Application.persistentDataPath + "/SSImage.jpg", SocialConnector.Shares.Last().textureUrl);

		// Stage select opens the chat and the play videos.
		int calls = LobiPlugin.Calls.Count;
		StageSelectManager stageSelect = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<StageSelectManager>();
		stageSelect.chatButtonTouched();
		stageSelect.openPlayVideosButtonTouched();

		// The battle is recorded from its start telop until after the result; the video buttons wait
		// for the recording to end.
		BattleManager battle = BattleRun.Enter(gc);
		Assert.True(LobiService.Instance.isRecCapturing());
		Assert.True(EngineHost.StepUntil(() => BattleRun.Shown(battle, "winWindow"), 300));
		battle.videoShareButtonTouched();
		battle.viewPlayVideos();
		Assert.True(EngineHost.StepUntil(() => !LobiService.Instance.isRecCapturing(), 120));
		battle.videoShareButtonTouched();
		battle.viewPlayVideos();
		int score = Get<int>(battle, "score");
		Assert.True(score > 0);
		Assert.Equal(new[] { "PresentChat()", "PresentVideos()", "StartCapturing(False)", "SendRanking(score, " + score + ")", "StopCapturing()",
			"PresentPost(スズメ LV 1, スズメを倒して" + score + "点とったッピ！, " + score + ", )", "PresentVideos()" },
			LobiPlugin.Calls.Skip(calls));
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}

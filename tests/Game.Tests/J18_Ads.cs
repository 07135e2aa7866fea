using System.Linq;
using UnityEngine;
using Xunit;
using static HostTools;

// J18 Ads: ShowADsManager as the screens call it: the AdMob banner with its back strip and heights,
// GameFeat's icons and list, the exchanger's interstitial every third return from battle and its
// finish view on the back key at the title and at stage select.
public class J18_Ads : HostTest
{
	static int Count(System.Collections.Generic.IEnumerable<string> calls, int from, string call)
	{
		return calls.Skip(from).Count(c => c == call);
	}

	[Fact]
	public void J18_Ads_BannerIconsInterstitialAndFinishView()
	{
		int admob = AdMobPlugin.Calls.Count, feat = GameFeatPlugin.Calls.Count, exchanger = ExchangerPluginAndroid.Calls.Count;
		GameHost.Boot();
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Assert.Equal(1, Count(ExchangerPluginAndroid.Calls, exchanger, "ShowFinishScreen(True, False)"));

		// Stage select shows the banner once, with its strip 50 dp high: 100 pixels at density 2, 88
		// units on a 720-pixel screen 640 units high; the main frame's footer rises above it.
		GameController gc = GameController.Instance;
		gc.tutorialStep = TutorialStepEnum.TutorialEnd;
		GameHost.ToStageSelect();
		Assert.Equal(new[] { "CreateBanner(, SMART_BANNER)", "ShowBanner()" }, AdMobPlugin.Calls.Skip(admob));
		GameObject top = GameObject.FindGameObjectWithTag(TagName.TopGUIRoot);
		UISprite strip = top.transform.FindChild("AdsBack(Clone)").GetComponent<UISprite>();
		Assert.Equal(88, strip.topAnchor.absolute);
		Assert.Equal(0f, strip.topAnchor.relative);
		Assert.Equal(88, ShowADsManager.Instance.getBannerHeight());
		Assert.Equal(100, ShowADsManager.Instance.getIconHeight());
		Transform footer = GameObject.FindGameObjectWithTag(TagName.MainFrameManager).transform.FindChild("Footer");
		Assert.Equal(-280f + 88f, footer.GetComponent<TweenPosition>().to.y);
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Step();
		Assert.Equal(2, Count(ExchangerPluginAndroid.Calls, exchanger, "ShowFinishScreen(True, False)"));

		// Battle start shows the icons, the battle hides them; every third return from battle shows
		// the interstitial.
		for (int i = 1; i <= 3; i++)
		{
			BattleManager battle = BattleRun.Enter(gc);
			battle.retireButtonTouched();
			battle.retireConfirmButtonTouched();
			Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("StageSelect"), 600));
			Assert.Equal(i == 3 ? 1 : 0, Count(ExchangerPluginAndroid.Calls, exchanger, "ShowFullScreen(True, False)"));
		}
		Assert.Equal(new[] { "Activate()", "ShowIcons()", "HideIcons()" }, GameFeatPlugin.Calls.Skip(feat).Take(3));
		Assert.Equal(3, Count(GameFeatPlugin.Calls, feat, "ShowIcons()"));
		Assert.Equal("ShowBanner()", Assert.Single(AdMobPlugin.Calls.Skip(admob + 1)));

		// The heal-lack window's ad button opens the app list.
		StageSelectManager stageSelect = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<StageSelectManager>();
		Get<SS_HealLackWindow>(stageSelect, "healthLackWindow").ADsButtonTouched();
		Assert.Equal("ShowListView()", GameFeatPlugin.Calls.Last());

		// The equip screen has no banner: it and its strip are hidden.
		gc.gotoEquipScene();
		Assert.True(EngineHost.StepUntil(() => GameHost.IsShown("EquipAndStatus"), 600));
		Assert.Equal("HideBanner()", AdMobPlugin.Calls.Last());
		Assert.False(strip.gameObject.activeSelf);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}

	// A second NendAD, as after a scene reload, shows the ad object that the first one set up.
	[Fact]
	public void J18_Ads_SecondNendADShowsTheSharedAd()
	{
		GameObject prefab = new GameObject("NendAD");
		prefab.AddComponent<NendAdIcon>();
		prefab.AddComponent<NendAdBanner>();
		NendAD ad = null;
		for (int i = 0; i < 2; i++)
		{
			ad = Child<NendAD>(null, "NendADHolder");
			Set(ad, "nendADPrefab", prefab);
			Set(ad, "icon_icon", new[] { new NendAd.Icon() });
			foreach (string f in new[] { "debug_icon", "release_icon", "debug_banner", "release_banner" })
				Set(ad, f, new NendAD.OS_Account { android = new NendAD.Account(), iOS = new NendAD.Account() });
			ad.setupAD(45);
		}
		ad.showBanner();
		ad.showIcons();
		Assert.Equal(new[] { "nend stand-in: Show NendAdBanner", "nend stand-in: Show NendAdIcon" }, EngineHost.LogLines.Where(l => l.StartsWith("nend stand-in")));
	}
}

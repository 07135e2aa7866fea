using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// J19 Analytics: AnalyticsManager's hits to the GoogleUniversalAnalytics stand-in, and the opt-out.
public class J19_Analytics : HostTest
{
	static GoogleUniversalAnalytics Gua { get { return GoogleUniversalAnalytics.Instance; } }

	static void Boot()
	{
		EngineHost.Build(() => HostTools.Child<AnalyticsManager>(null, "AnalyticsManager"));
		EngineHost.Step();
	}

	// The hits sent since the count was taken.
	static List<string> Since(int count)
	{
		return Gua.SentHits.Skip(count).ToList();
	}

	[Fact]
	public void J19_Analytics_EventsSentAndOptOutHonoured()
	{
		try
		{
			int start = Gua.SentHits.Count;
			Boot();
			// The launch screenview and, on a first install only, the device report.
			List<string> launch = Since(start);
			Assert.StartsWith("t=screenview&sr=", launch[0]);
			Assert.Contains("t=event&ec=SystemInfo_since_v001&ea=ScreenDPI&el=320&ev=320", launch);

			// A second manager (a scene loaded again) removes itself and sends nothing.
			int count = Gua.SentHits.Count;
			AnalyticsManager second = null;
			EngineHost.Build(() => second = HostTools.Child<AnalyticsManager>(null, "AnalyticsManager"));
			EngineHost.Step();
			Assert.Empty(Since(count));
			Assert.True(second == null);

			// A win and a loss of stage 1 send their counts and the player's level.
			DataManagers.Build(typeof(SaveManager), typeof(ExpManager), typeof(ItemManager), typeof(ChallengeManager), typeof(GameFlagState),
				typeof(StageDataManager), typeof(PlayerDataManager), typeof(LobiService), typeof(TRankRanking));
			StageDataManager.Instance.stageClear(1, 30f, 1f, 1f);
			StageDataManager.Instance.stageFailed(1);
			AnalyticsManager analytics = AnalyticsManager.Instance;
			analytics.sendChangeScene("Option");
			analytics.sendCoinPurchase(PurchaseCoinPackEnum.PiyoCoin_00, 1.99, 100);
			analytics.sendItemPurchase(PurchaseItemPackEnum.GetEXP_00, 120, 1);
			analytics.sendEquipInfo(new[] { WeaponTypeEnum.MachineGun_A, WeaponTypeEnum.Beam_A });
			analytics.sendStatusInfo(new NestPointData { size = 2, HP = 3, weaponATK = 4, weaponHP = 5, speed = 1, type = NestTypeEnum.Triple });
			Assert.Equal(new[] {
				"t=event&ec=BattleWin&ea=Stage_001&el=WinCount&ev=1",
				"t=event&ec=BattleWin&ea=Stage_001&el=LV&ev=1",
				"t=event&ec=BattleLose&ea=Stage_001&el=LoseCount&ev=1",
				"t=event&ec=BattleLose&ea=Stage_001&el=LV&ev=1",
				"t=screenview&cd=Option",
				"t=event&ec=Coin&ea=CoinPurchase&el=PiyoCoin_00&ev=1",
				"t=event&ec=Item&ea=ItemPurchase&el=GetEXP_00&ev=120",
				"t=event&ec=Equip&ea=MachineGun_A",
				"t=event&ec=Equip&ea=Beam_A",
				"t=event&ec=Status&ea=StatusChange&el=Size&ev=2",
				"t=event&ec=Status&ea=StatusChange&el=HP&ev=3",
				"t=event&ec=Status&ea=StatusChange&el=WeaponATK&ev=4",
				"t=event&ec=Status&ea=StatusChange&el=WeaponHP&ev=5",
				"t=event&ec=Status&ea=StatusChange&el=Speed&ev=1",
				"t=event&ec=Status&ea=StatusChange&el=Triple",
			}, Since(count));

			// Opted out: nothing is sent, and after a restart not even the launch hit.
			AnalyticsManager.setPlayerPref_disableAnalyticsByUserOptOut(true);
			count = Gua.SentHits.Count;
			analytics.sendChangeScene("Ranking");
			Restart();
			Gua.analyticsDisabled = false; // a new run's tracker starts sending; the saved choice must stop it
			Boot();
			AnalyticsManager.Instance.sendHealthAdd();
			Assert.Empty(Since(count));

			// Opted in again: sent again, the device report not a second time.
			AnalyticsManager.setPlayerPref_disableAnalyticsByUserOptOut(false);
			Restart();
			Boot();
			AnalyticsManager.Instance.sendHealthAdd();
			List<string> after = Since(count);
			Assert.Equal(2, after.Count);
			Assert.StartsWith("t=screenview&sr=", after[0]);
			Assert.Equal("t=event&ec=Health&ea=Heal", after[1]);
		}
		finally
		{
			// The tracker outlives the engine's reset; leave it sending for other tests.
			Gua.analyticsDisabled = false;
		}
	}
}

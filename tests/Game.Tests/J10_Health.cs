using System;
using UnityEngine;
using Xunit;

// J10 Health: HealthManager with the saved timer, the health pack and the full-health notification.
public class J10_Health : HostTest
{
	const string FullNotice = "PiyoWarsPushNotifi_HealthRecover";

	static HealthManager Health { get { return Singleton<HealthManager>.Instance; } }
	static FelloPush Push { get { return Singleton<PushNotificationManager>.Instance.GetComponent<FelloPush>(); } }

	// SaveManager is built first so that a test may set saved data before the others start.
	static void Boot()
	{
		DataManagers.Build(typeof(AudioManager), typeof(PushNotificationManager), typeof(OptionManager), typeof(HealthManager),
			typeof(CoinManager), typeof(AnalyticsManager), typeof(ItemPurchaseManager));
	}

	[Fact]
	public void J10_Health_CostRecoveryPackAndNotification()
	{
		DataManagers.Build(typeof(SaveManager));
		Boot();
		int interval = HostTools.Get<int>(Health, "recoverySeconds");
		Assert.Equal(Constants.Setting.HEALTH_MAX, Health.getCurrentHealth());
		Assert.Equal(TimeSpan.Zero, Health.getRemainingTime());

		// A battle costs health; more than is left is refused and takes nothing.
		Assert.Equal(ChangeHealthResultEnum.Use_OK, Health.useHealth(7));
		Assert.Equal(ChangeHealthResultEnum.UseFailed_HealthLack, Health.useHealth(4));
		Assert.Equal(3, Health.getCurrentHealth());
		Assert.InRange(Health.getRemainingTime().TotalSeconds, 7 * interval - 5, 7 * interval);
		// Push is on: one notice at the time it will be full.
		var notice = Assert.Single(Push.Scheduled);
		Assert.Equal(FullNotice, notice.id);
		Assert.InRange((notice.time - DateTime.UtcNow).TotalSeconds, 7 * interval - 5, 7 * interval + 1);

		// Closed for two intervals and a bit: the saved timer is moved back by that much.
		Restart();
		DataManagers.Build(typeof(SaveManager));
		SaveManager save = Singleton<SaveManager>.Instance;
		Assert.Equal(3, save.loadHealthCount());
		save.saveHealthTimer(save.loadHealthTimer().AddSeconds(-(2 * interval + 10)));
		Boot();
		Assert.Equal(5, Health.getCurrentHealth());
		Assert.InRange(Health.getRemainingTime().TotalSeconds, 5 * interval - 15, 5 * interval - 10);

		// The health pack fills it, for its coins, and drops the notice.
		Health.useHealth(1);
		Assert.Single(Push.Scheduled);
		Singleton<CoinManager>.Instance.addCoin(100);
		Assert.Equal(ItemPurchaseResultEnum.Purchase_OK, Singleton<ItemPurchaseManager>.Instance.purchaseItemPack(PurchaseItemPackEnum.HealthRecover));
		Assert.Equal(Constants.Setting.HEALTH_MAX, Health.getCurrentHealth());
		Assert.Equal(0, Singleton<CoinManager>.Instance.currentCoinNum());
		Assert.Empty(Push.Scheduled);

		// Push off: no notice.
		Singleton<OptionManager>.Instance.PushNotifiOn = false;
		Assert.Equal(ChangeHealthResultEnum.Use_OK, Health.useHealth(2));
		Assert.Empty(Push.Scheduled);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}

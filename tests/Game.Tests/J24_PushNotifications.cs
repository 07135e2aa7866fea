using System;
using UnityEngine;
using Xunit;

// J24 Push notifications: PushNotificationManager over the FelloPush stand-in, fed by HealthManager.
public class J24_PushNotifications : HostTest
{
	[Fact]
	public void J24_PushNotifications_ScheduledCancelledAndStoppedWhenOff()
	{
		FelloPush fello = null;
		EngineHost.Build(() =>
		{
			HostTools.Child<SaveManager>(null, "SaveManager");
			HostTools.Child<AudioManager>(null, "AudioManager");
			fello = HostTools.Child<PushNotificationManager>(null, "PushNotifiManager").gameObject.AddComponent<FelloPush>();
			HostTools.Child<OptionManager>(null, "OptionManager");
			HostTools.Child<HealthManager>(null, "HealthManager");
		});
		EngineHost.Step();
		HealthManager health = HealthManager.Instance;
		int interval = HostTools.Get<int>(health, "recoverySeconds");

		// A battle's cost sets the full-health reminder; a second cost replaces it, later.
		health.useHealth(3);
		Assert.Single(fello.Scheduled);
		DateTime first = fello.Scheduled[0].time;
		Assert.InRange((first - DateTime.UtcNow).TotalSeconds, 3 * interval - 5, 3 * interval + 5);
		health.useHealth(1);
		Assert.Single(fello.Scheduled);
		Assert.Equal("PiyoWarsPushNotifi_HealthRecover", fello.Scheduled[0].id);
		Assert.True(fello.Scheduled[0].time > first.AddSeconds(250));

		// Full health takes the reminder back.
		health.addHealth(Constants.Setting.HEALTH_MAX);
		Assert.Empty(fello.Scheduled);

		// Push off (the option) cancels what was set, and nothing is set while it stays off.
		health.useHealth(1);
		PushNotificationManager.Instance.localMessageDays(PushNotifiTypeEnum.NonActive3Days, "3日", 3);
		Assert.Equal(2, fello.Scheduled.Count);
		OptionManager.Instance.PushNotifiOn = false;
		Assert.Empty(fello.Scheduled);
		health.useHealth(1);
		PushNotificationManager.Instance.localMessageSecond(PushNotifiTypeEnum.HealthRecover, "test", 20);
		Assert.Empty(fello.Scheduled);

		// Without its FelloPush beside it the manager does nothing and does not fail.
		UnityEngine.Object.DestroyImmediate(fello);
		PushNotificationManager.Instance.setPushuNotifiOnOff(true);
		PushNotificationManager.Instance.localMessageSecond(PushNotifiTypeEnum.HealthRecover, "test", 20);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}

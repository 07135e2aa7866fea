/*
 * Keeps the player's health and the time its next recovery point started counting. Start restores
 * both from SaveManager, and recover catches up on intervals that have passed. recover runs every
 * frame and before each read or change, so reads and changes see up-to-date health. Each change to
 * health also reschedules or cancels the full-recovery push notification.
 */
using UnityEngine;
using System;

/// <summary>
/// 体力。healthTimerから回復間隔ごとに1ポイント回復する（アプリを閉じていた間も）。
/// 体力と回復起点はdataSaveで保存する。
/// </summary>
public class HealthManager : Singleton<HealthManager> {

	public MyEventDelegate<ChangeHealthResultEnum> changeHealthEvent = new MyEventDelegate<ChangeHealthResultEnum>();

	[SerializeField]
	[Label("1ポイント回復する秒数")]
	private int recoverySeconds = 300;

	[SerializeField]
	[Label("全回復のプッシュ通知")]
	private string fullHealthMessage = "体力が全回復しました！";

	private int currentHealth;
	// 次の1ポイントを数え始めた時刻
	private DateTime healthTimer;
	private bool started;

	public int getCurrentHealth(){
		recover();
		return currentHealth;
	}

	public int getMaxHealth(){
		return Constants.Setting.HEALTH_MAX;
	}

	/// <summary>
	/// 全回復までの残り時間。満タンならZero。
	/// </summary>
	public TimeSpan getRemainingTime(){
		recover();
		if(currentHealth >= getMaxHealth()){
			return TimeSpan.Zero;
		}
		// Example with recoverySeconds 300, health 7 and healthTimer at 10:10: full is 10:10 + 3 ×
		// 300 seconds, which is 10:25.
		DateTime full = healthTimer.AddSeconds((double)(getMaxHealth() - currentHealth) * recoverySeconds);
		TimeSpan remain = full - DateTime.Now;
		return (remain < TimeSpan.Zero) ? TimeSpan.Zero : remain;
	}

	/// <summary>
	/// 足りなければ何も引かずにUseFailed_HealthLack
	/// </summary>
	public ChangeHealthResultEnum useHealth(int num){
		recover();
		if(num <= 0){
			return ChangeHealthResultEnum.NoChange;
		}
		// When health is short it is left as is; the earlier recover call means points earned by
		// now already count.
		if(currentHealth < num){
			return ChangeHealthResultEnum.UseFailed_HealthLack;
		}
		currentHealth -= num;
		changeHealthEvent.execute(ChangeHealthResultEnum.Use_OK);
		setFullNotification();
		return ChangeHealthResultEnum.Use_OK;
	}

	/// <summary>
	/// 最大値までしか増えない。満タンならNoChange。
	/// </summary>
	public ChangeHealthResultEnum addHealth(int num){
		recover();
		if(num <= 0 || currentHealth >= getMaxHealth()){
			return ChangeHealthResultEnum.NoChange;
		}
		// Example: 9 + 3 is clamped to 10.
		currentHealth = Mathf.Clamp(currentHealth + num, 0, getMaxHealth());
		changeHealthEvent.execute(ChangeHealthResultEnum.Add_OK);
		setFullNotification();
		return ChangeHealthResultEnum.Add_OK;
	}

	public void fullHealth(){
		currentHealth = getMaxHealth();
		healthTimer = DateTime.Now;
		changeHealthEvent.execute(ChangeHealthResultEnum.Add_OK);
		setFullNotification();
	}

	// 回復の起点を今にする
	public void TimerReset(){
		healthTimer = DateTime.Now;
	}

	public void dataSave(){
		// Start前は保存しない
		if(!started){
			return;
		}
		Singleton<SaveManager>.Instance.saveHealthCount(currentHealth);
		Singleton<SaveManager>.Instance.saveHealthTimer(healthTimer);
	}

	/// <summary>
	/// 保存データを消して満タンに戻す
	/// </summary>
	public void DebugReset(){
		Singleton<SaveManager>.Instance.resetHealthCount();
		Singleton<SaveManager>.Instance.resetHealthTimer();
		dataLoad();
		changeHealthEvent.execute(ChangeHealthResultEnum.Add_OK);
		setFullNotification();
	}

	/// <summary>
	/// 経過した間隔の数だけ回復し、起点をその分進める。満タンの間は起点を今に合わせるので、
	/// 使った時から1間隔で最初の1ポイントが戻る。
	/// </summary>
	private void recover(){
		if(!started){
			return;
		}
		if(currentHealth >= getMaxHealth()){
			healthTimer = DateTime.Now;
			return;
		}
		// Counts whole intervals only. With the timer at 10:00 and now 10:12, 720 / 300 truncates
		// to 2, so health gains 2 and the timer moves to 10:10, keeping the two leftover minutes
		// toward the next point.
		int add = (int)((DateTime.Now - healthTimer).TotalSeconds / recoverySeconds);
		if(add <= 0){
			return;
		}
		currentHealth = Mathf.Clamp(currentHealth + add, 0, getMaxHealth());
		healthTimer = healthTimer.AddSeconds((double)add * recoverySeconds);
		// Reaching full resets the timer to now, so leftover time is not banked while health is
		// full.
		if(currentHealth >= getMaxHealth()){
			healthTimer = DateTime.Now;
		}
		changeHealthEvent.execute(ChangeHealthResultEnum.Add_OK);
	}

	// 全回復する時刻に通知する。満タンなら通知を消す
	private void setFullNotification(){
		PushNotificationManager push = Singleton<PushNotificationManager>.Instance;
		if(currentHealth >= getMaxHealth()){
			push.cancelLocalMessage(PushNotifiTypeEnum.HealthRecover);
			return;
		}
		// Rounded up so the notification never fires before the last point arrives; 899.4 seconds
		// becomes 900.
		push.localMessageSecond(PushNotifiTypeEnum.HealthRecover, fullHealthMessage, (int)Math.Ceiling(getRemainingTime().TotalSeconds));
	}

	private void dataLoad(){
		// recover runs right after loading to add the points earned while the app was closed.
		currentHealth = Singleton<SaveManager>.Instance.loadHealthCount();
		healthTimer = Singleton<SaveManager>.Instance.loadHealthTimer();
		recover();
	}

	private void Start(){
		DontDestroyOnLoad(gameObject);
		started = true;
		dataLoad();
	}

	void Update(){
		recover();
	}

	void OnApplicationPause(bool pause){
		if(pause){
			dataSave();
		}
	}

	void OnApplicationQuit(){
		dataSave();
	}
}

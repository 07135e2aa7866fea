/*
 * Schedules and cancels local notifications through a FelloPush component on the same GameObject,
 * with one key per PushNotifiTypeEnum value made from the base ID plus the enum name. Scheduling
 * cancels whatever is held under that key before adding the new message. The component is looked
 * up on first use, and if it is absent each call returns without doing anything. Turning the flag
 * off cancels every type and makes later scheduling calls return early.
 */
using UnityEngine;
using System;

public class PushNotificationManager : Singleton<PushNotificationManager> {

	//フェロプッシュ
	FelloPush fello;

	/// <summary>
	/// Held only in memory here, starting as on for each new instance.
	/// </summary>
	bool pushNotifiActive = true;

	string pushBaseID = "PiyoWarsPushNotifi_";

	/// <summary>
	/// プッシュ通知ONOFF設定
	/// </summary>
	public void setPushuNotifiOnOff(bool on){
		Debug.Log("PushNotifi ONOFF : " + on);
		pushNotifiActive = on;

		//OFFの場合、すべてキャンセル
		if(!pushNotifiActive){
			foreach (PushNotifiTypeEnum no in Enum.GetValues (typeof(PushNotifiTypeEnum)))
			{
				cancelLocalMessage(no);
			}
		}
	}

	/// <summary>
	/// プッシュ通知ONOFF取得
	/// </summary>
	public bool isPushuNotifiOn(){
		return pushNotifiActive;
	}

    /// <summary>
    /// プッシュ通知
    /// </summary>
    public void localMessageDays (PushNotifiTypeEnum type, string message, int afterDays)
    {
    	if(!pushNotifiActive) {
    		return;
    	}

        if (fello == null){
			fello = GetComponent<FelloPush>();
			if(fello == null){
				return;
			}
		}
		// Fire time is the current UTC time plus the given days, so afterDays 3 fires 72 hours
		// from now.
		DateTime t = DateTime.UtcNow;
		t = t.AddDays(afterDays);
        Debug.Log("pushNotification: " + message);

        string infoID = pushBaseID + type.ToString();

		fello.CancelLocalNotification(infoID);

		//ローカプッシュ送る
        fello.ScheduleLocalNotification(message, t, infoID);

    }

    /// <summary>
    /// 秒単位
    /// </summary>
    public void localMessageSecond (PushNotifiTypeEnum type, string message, int afterSeconds){
		
    	if(!pushNotifiActive) {
    		return;
    	}

        if (fello == null)
		{
			fello = GetComponent<FelloPush>();
			if(fello == null){
				return;
			}
		}
		DateTime t = DateTime.UtcNow;
		t = t.AddSeconds(afterSeconds);
        Debug.Log("pushNotification: " + message);

        string infoID = pushBaseID + type.ToString();

		fello.CancelLocalNotification(infoID);

		//ローカプッシュ送る
        fello.ScheduleLocalNotification(message, t, infoID);
	
    }

    public void cancelLocalMessage (PushNotifiTypeEnum type)
    {

        if (fello == null)
		{
			fello = GetComponent<FelloPush>();
			if(fello == null){
				return;
			}
		}
		
        string infoID = pushBaseID + type.ToString();
		fello.CancelLocalNotification(infoID);
    }
}

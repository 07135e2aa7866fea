/*
 * Option flags with no fields of their own. Every getter reads SaveManager on each call. The BGM,
 * SE and push setters save first and then pass the same value to AudioManager or
 * PushNotificationManager, so the change is heard at once. The battle speed and recording flags
 * are only saved here; whatever reads them sees the new value on its next load.
 */
using UnityEngine;

/// <summary>
/// オプション設定。値はSaveManagerに直接読み書きし、変更はすぐ反映する。
/// </summary>
public class OptionManager : Singleton<OptionManager> {

	public bool BGMOn{
		get{ return Singleton<SaveManager>.Instance.loadBGM(); }
		set{
			Singleton<SaveManager>.Instance.saveBGM(value);
			Singleton<AudioManager>.Instance.setBGMOnOff(value);
		}
	}

	public bool SEOn{
		get{ return Singleton<SaveManager>.Instance.loadSE(); }
		set{
			Singleton<SaveManager>.Instance.saveSE(value);
			Singleton<AudioManager>.Instance.setSEOnOff(value);
		}
	}

	public bool PushNotifiOn{
		get{ return Singleton<SaveManager>.Instance.loadPushNotifi(); }
		set{
			Singleton<SaveManager>.Instance.savePushNotifi(value);
			Singleton<PushNotificationManager>.Instance.setPushuNotifiOnOff(value);
		}
	}

	// バトル速度アップ（購入済みの時だけ効く）
	public bool BattleSpeedOn{
		// No manager is told here, so the new value matters only where it is loaded again.
		get{ return SaveManager.OptionBattleSpeed.load(); }
		set{ SaveManager.OptionBattleSpeed.save(value); }
	}

	// バトル録画
	public bool BattleRecOn{
		get{ return SaveManager.OptionBattleRec.load(); }
		set{ SaveManager.OptionBattleRec.save(value); }
	}

	private void Start(){
		DontDestroyOnLoad(gameObject);
		// 保存された設定を反映
		Singleton<AudioManager>.Instance.setBGMOnOff(BGMOn);
		Singleton<AudioManager>.Instance.setSEOnOff(SEOn);
		Singleton<PushNotificationManager>.Instance.setPushuNotifiOnOff(PushNotifiOn);
	}
}

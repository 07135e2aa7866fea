/*
 * Holds the game progress flags in memory once Start loads them from SaveManager. setFlag only
 * changes memory; the flags reach storage when dataSave runs, which happens on pause and on quit.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ゲーム進行フラグ。変更はdataSaveで保存する。
/// </summary>
public class GameFlagState : Singleton<GameFlagState> {

	private Dictionary<GameFlagEnum, bool> flags;
	private bool started;

	public bool getFlag(GameFlagEnum flag){
		return flags[flag];
	}

	public void setFlag(GameFlagEnum flag, bool on){
		flags[flag] = on;
	}

	public void dataSave(){
		// Start前は保存しない
		if(!started){
			return;
		}
		Singleton<SaveManager>.Instance.saveGameFlags(flags);
	}

	/// <summary>
	/// 保存データを消して全フラグfalseに戻す
	/// </summary>
	public void DebugReset(){
		Singleton<SaveManager>.Instance.resetGameFlags();
		flags = Singleton<SaveManager>.Instance.loadGameFlags();
	}

	private void Start(){
		DontDestroyOnLoad(gameObject);
		started = true;
		flags = Singleton<SaveManager>.Instance.loadGameFlags();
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

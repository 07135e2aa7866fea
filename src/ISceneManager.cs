using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Base of every screen root that GameController switches. show and hide always call back once:
/// after animeTime, or at once when animeTime is 0 or the root cannot run a coroutine.
/// </summary>
public abstract class ISceneManager : MonoBehaviour {

	// Played forward on show and backward on hide, each over animeTime.
	[SerializeField, Label("切替アニメーション")] private UITweener[] switchTweens = new UITweener[0];

	// 表示中かどうか (hide が呼ばれた時点で false)
	public bool isShow { get; private set; }

	public abstract void initialize(int arg);
	public abstract void finalize();
	public abstract void androidBackKeyPushed();

	// 表示: アクティブにして初期化、アニメ後にコールバック
	public void show(Action callback, float animeTime, int arg) {
		gameObject.SetActive(true);
		isShow = true;
		initialize(arg);
		playSwitchTweens(true, animeTime);
		waitAnime(animeTime, callback);
	}

	// 非表示: 終了処理、アニメ後に非アクティブにしてコールバック
	public void hide(Action callback, float animeTime) {
		isShow = false;
		finalize();
		playSwitchTweens(false, animeTime);
		waitAnime(animeTime, ()=>{
			gameObject.SetActive(false);
			callback();
		});
	}

	private void playSwitchTweens(bool forward, float animeTime) {
		foreach (UITweener tw in switchTweens) {
			tw.duration = animeTime;
			if (forward) {
				tw.PlayForward();
			} else {
				tw.PlayReverse();
			}
		}
	}

	// An inactive root cannot run the wait, so it calls back at once like animeTime 0.
	private void waitAnime(float animeTime, Action callback) {
		if (animeTime <= 0 || !gameObject.activeInHierarchy) {
			callback();
			return;
		}
		StartCoroutine(_waitAnime(animeTime, callback));
	}
	private IEnumerator _waitAnime(float animeTime, Action callback) {
		yield return new WaitForSeconds(animeTime);
		callback();
	}
}

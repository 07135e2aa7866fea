/*
 * Runs a popup window whose open state is the active state of its first child. show activates the
 * children, replays the main tweens, and keeps the button tweens hidden until tweens[0] calls
 * _showEnd by name. Each button hides the window; OK then runs the callback given to show, and the
 * ads button opens the ad list.
 */
using UnityEngine;
using System;

public class SS_HealLackWindow : MonoBehaviour {
	
	[SerializeField] private UITweener[] tweens;
	[SerializeField] private UITweener[] buttonTweens;
	private Action okButtonCallBack;

	/// <summary>
	/// The root stays active while the children start hidden, so the window begins closed.
	/// </summary>
	private void Start(){
		gameObject.SetActive (true);

		foreach (Transform child in transform) {
			child.gameObject.SetActive (false);
		}
	}

	public bool isShowWindow(){
		return transform.GetChild (0).gameObject.activeSelf;
	}

	public void show(Action okButtonCallBack){
		// A second show while the window is open is ignored, so the first callback is kept.
		if (isShowWindow ())
			return;
		
		foreach (Transform child in transform) {
			child.gameObject.SetActive (true);
		}

		this.okButtonCallBack = okButtonCallBack;

		// ボタン系だけコモにして開くまで無効化する
		tweens[0].callWhenFinished = "_showEnd";
		// NGUI calls the method named in callWhenFinished on this receiver when tweens[0] ends, so
		// the name must match _showEnd exactly.
		tweens[0].eventReceiver = gameObject;
		foreach (UITweener tw in tweens) {
			tw.enabled = true;
			tw.ResetToBeginning ();
		}
		foreach (UITweener tw in buttonTweens) {
			tw.gameObject.SetActive (false);
		}
	}

	// showのCallback
	private void _showEnd(){
		foreach(UITweener tw in buttonTweens){
			tw.gameObject.SetActive (true);
			tw.enabled = true;
			tw.ResetToBeginning ();
		}
	}

	// とりあえず即消去
	private void hide(){
		if (!isShowWindow ())
			return;

		gameObject.SetActive (true);
		foreach (Transform child in transform) {
			child.gameObject.SetActive (false);
		}
	}

	public void OKButtonTouched(){
		hide ();
		// The window hides before the callback runs, so the callback sees it closed.
		okButtonCallBack.Invoke ();
		Singleton<AnalyticsManager>.Instance.sendHealthAddFromLackHealthWindow ();
	}

	public void ADsButtonTouched(){
		hide ();
		Singleton<ShowADsManager>.Instance.showListView ();
		Singleton<AnalyticsManager>.Instance.sendADsShowFromLackHealthWindow ();
	}

	public void closeButtonTouched(){
		hide ();
	}

}

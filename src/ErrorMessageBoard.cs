/*
 * Shows the board by activating it and playing its tween, then hides it and rewinds the tween once
 * the tween finishes.
 */
using UnityEngine;

public class ErrorMessageBoard : MonoBehaviour {
	[SerializeField]
	UITweener tween;

	void Awake() {
		gameObject.SetActive (false);
	}

	public void show() {
		gameObject.SetActive (true);
		gameObject.SetActive (true);
		tween.enabled = true;
		tween.eventReceiver = this.gameObject;
		// Names the method below as a string, so renaming it breaks the callback.
		tween.callWhenFinished = "showEndCall";
		tween.PlayForward ();
	}

	void showEndCall() {
		gameObject.SetActive (false);
		tween.ResetToBeginning ();
	}
}

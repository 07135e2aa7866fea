/*
 * Plays a staggered entrance of several tweens and reports when all have finished. show hides
 * every tweened object, activates itself and starts _show. _show re-enables each tween in order
 * with the same duration and a delay that grows by 0.1 s, then polls each frame until no tween is
 * still enabled before calling the callback.
 */
using UnityEngine;
using System.Collections;
using System;

public class SS_BonusTelop : MonoBehaviour {

	[SerializeField] private UITweener[] tweens;
	private float moveTime = 0.4f;
	private float delayTime = 0.1f;

	public void show(Action showEndCall){
		foreach (UITweener t in tweens)
			t.gameObject.SetActive (false);

		gameObject.SetActive (true);

		StartCoroutine (_show (showEndCall));
	}

	private IEnumerator _show(Action showEndCall){
		float delay = 0;

		foreach (UITweener tw in tweens) {
			tw.gameObject.SetActive (true);

			if (tw.GetType () == typeof(TweenPosition)) {
				TweenPosition twPos = tw.GetComponent<TweenPosition> ();
				// Position tweens are snapped to their start point, so nothing sits at its end
				// position while the delay runs.
				tw.gameObject.transform.localPosition = twPos.from;
			}
			
			tw.enabled =  true;
			tw.duration = moveTime;
			// The delay is set, not added to, so a later show staggers the same as the first.
			tw.delay = delay;
			tw.PlayForward ();

			delay += delayTime;
		}

		// Waits one frame before each check and ends once every tween has turned itself off.
		while (true) {
			yield return 0;
			bool finish = true;
			foreach (UITweener tw in tweens) {
				if (tw.enabled == true) {
					finish = false;
					break;
				}
			}

			if (finish)
				break;
		}

		showEndCall.Invoke ();
	}	
}

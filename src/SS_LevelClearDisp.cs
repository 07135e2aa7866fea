/*
 * Shows a level-clear sequence and calls back after the player taps. dispView turns on the
 * blocking panel, the image and the share button, waits 2 s, and runs the telop until its callback
 * fires. It shows the late elements after 0.5 s more, then after another 2 s waits for a tap on
 * the panel. For level 3, the tap starts a second run with the level3_2 view, and that second run
 * ends with the finish callback.
 */
using UnityEngine;
using System.Collections;
using System;

public class SS_LevelClearDisp : MonoBehaviour {

	[SerializeField]
	private LevelClearView level1View;
	[SerializeField]
	private LevelClearView level2View;
	[SerializeField]
	private LevelClearView level3View;
	[SerializeField]
	private LevelClearView level3_2View;

	[System.Serializable]
	public class LevelClearView{
		public UIWidget clearImage;
		public TitleTelop telop;
		public UIWidget untouchPanel;
		public UIButton shareButton;
		public GameObject[] lateDisps;

		public void disable(){
			clearImage.gameObject.SetActive (false);
			telop.gameObject.SetActive (false);
			untouchPanel.gameObject.SetActive (false);
			shareButton.gameObject.SetActive (false);
			foreach (GameObject g in lateDisps)
				g.SetActive (false);
		}
	}

	private bool tapOn = false;
	private Action finishCallBack;
	private int lvDisp = -1;


	// Use this for initialization
	private void Start () {
		level1View.disable ();
		level2View.disable ();
		level3View.disable ();
		level3_2View.disable ();
	}

	public void dispLevelClearView(int lv, Action finishCall){
		finishCallBack = finishCall;
		lvDisp = lv;

		// Any level other than 1 or 2 shows the level 3 view, but only exactly 3 chains the
		// follow-up view.
		if (lv == 1)
			StartCoroutine (dispView (level1View));
		else if (lv == 2)
			StartCoroutine (dispView (level2View));
		else
			StartCoroutine (dispView (level3View));
	}

	private IEnumerator dispView(LevelClearView view){
		view.untouchPanel.gameObject.SetActive (true);
		view.clearImage.gameObject.SetActive (true);
		view.shareButton.gameObject.SetActive (true);

		yield return new WaitForSeconds (2f);

		bool waitTelop = true;
		view.telop.gameObject.SetActive (true);
		view.telop.telopStart (() => {
			waitTelop = false;
		});

		while (waitTelop) {
			yield return 0;
		}

		yield return new WaitForSeconds (0.5f);

		foreach (GameObject g in view.lateDisps) {
			g.SetActive (true);
		}

		yield return new WaitForSeconds (2f);


		tapOn = false;
		// The tap trigger is added only now, after tapOn is reset, so earlier taps on the panel
		// are not counted; it is destroyed once tapped.
		var trigger = view.untouchPanel.gameObject.AddComponent<UIEventTrigger> ();
		trigger.onClick.Add( new EventDelegate (tapEvent));
		while(!tapOn){
			yield return 0;
		}
		Destroy (trigger);

		// lvDisp becomes 4 after the follow-up starts, and the new coroutine first pauses on its 2
		// s wait, so when it later checks lvDisp it calls back instead of chaining again.
		if (lvDisp == 3) {
			StartCoroutine (dispView (level3_2View));
			lvDisp = 4;
		} else {
			finishCallBack ();
		}

		// The view is disabled one frame later, after the follow-up or the callback has started.
		yield return 0;
		view.disable ();
	}

	private void tapEvent(){
		tapOn = true;
	}
}

/*
 * Shows a star-rating dialog and reports the choice through a callback taking a ReviewResult and a
 * star count. dispPanel blocks touches with a covering panel at once and shows the frame after one
 * frame plus 0.6 seconds; while a callback is stored, further calls are ignored. Each button
 * handler hides both widgets, calls the callback, then clears it so the dialog can open again.
 */
using UnityEngine;
using System.Collections;
using System;

public class ReviewPanel : MonoBehaviour {

	System.Action<ReviewResult, int> callback;

	[SerializeField] UIWidget frame;
	[SerializeField] UIWidget untouchPanel;
	[SerializeField] ReviewPanelStar[] stars = new ReviewPanelStar[5];

	int selectStar = -1;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{

		frame.gameObject.SetActive (false);
		untouchPanel.gameObject.SetActive (false);
	}

	/// <summary>
	/// 評価画面を表示
	/// </summary>
	public void dispPanel(System.Action<ReviewResult, int> callback){
		Debug.Log ("Review Panel Disp");
		if(this.callback != null)
			return;

		untouchPanel.gameObject.SetActive (true);
		
		this.callback = callback;
		selectStar = -1;

		Debug.Log ("Review Panel Disp");
		StartCoroutine(_dispPanel());
	}

	IEnumerator _dispPanel(){
		yield return 0;
		yield return new WaitForSeconds(0.6f);
		frame.gameObject.SetActive (true);
	}

	/// <summary>
	/// 星がタッチされた
	/// </summary>
	public void starTouched(int starNo){

		untouchPanel.gameObject.SetActive (false);
		frame.gameObject.SetActive (false);

		selectStar = starNo;
		// Star indices start at 0, so indices 0 to 2 ask for a message and higher ones for a store
		// review; the callback gets the 1-based count, e.g. index 3 reports Review with 4.
		if(selectStar <= 2)
			callback (ReviewResult.SendMessage, selectStar + 1);
		else
			callback (ReviewResult.Review, selectStar + 1);
		callback = null;
	}

	/// <summary>
	/// メッセージ送るがタッチされた
	/// </summary>
	public void sendReviewTouched()
	{

	}

	/// <summary>
	/// あとで送るボタン
	/// </summary>
	public void laterReviewTouched(){

		untouchPanel.gameObject.SetActive (false);
		frame.gameObject.SetActive (false);

		callback (ReviewResult.LaterReview, 0);
		callback = null;

	}

	/// <summary>
	/// 送らないボタンが押された
	/// </summary>
	public void noReviewTouched(){
		
		untouchPanel.gameObject.SetActive (false);
		frame.gameObject.SetActive (false);

		callback (ReviewResult.NoReview, 0);
		callback = null;

	}
}

/*
 * Decides when to show the review dialog and acts on the answer, keeping a count and flags in
 * ReviewData that is loaded in Start and saved on pause, quit or debug reset. reviewDisp counts
 * each call and opens the panel once the count reaches dispInterval, or on every call in debug
 * builds, unless the user opted out or reviewed this version. dialogSelected resets the count and
 * opens the store page, stops prompts, or opens a keyboard whose text Update sends when done.
 */
using UnityEngine;

[RequireComponent(typeof(SendMail))]
public class ReviewReminder : Singleton<ReviewReminder> {

	[Label("レビューUI")][SerializeField] ReviewPanel reviewPanel;

	ReviewData reviewData;

	TouchScreenKeyboard keyboard;

	[Label("何回ごとに1回表示するか")][SerializeField] int dispInterval = 20;

	[Label("メールメッセージ")][SerializeField][Multiline(15)] string mailMessasge = string.Empty;

	void Start(){
		DontDestroyOnLoad (gameObject);
		
		if (reviewData == null) {
			reviewData = Singleton< SaveManager >.Instance.loadReview();
		}
	}

	void OnApplicationPause(bool pause){
		if (pause && reviewData != null) {
			Singleton< SaveManager >.Instance.saveReview(reviewData);
		}
	}

	void OnApplicationQuit(){
		if (reviewData != null) {
			Singleton< SaveManager >.Instance.saveReview(reviewData);
		}
	}

	public void reviewDisp(){
		// Relies on reviewData loaded in Start.
		if (reviewData.notDispMessage)
			return;
		
		if (reviewData.reviewedVersion == Constants.CURRENT_VERSION)
			return;
		
		reviewData.count++;
		
		// The count keeps rising past dispInterval until an answer resets it, so once reached the
		// panel is offered on every later call.
		if (Debug.isDebugBuild || reviewData.count >= dispInterval) {
			Debug.Log("Disp Review Reminder");
			reviewPanel.dispPanel(dialogSelected);
		}
	}

	public void dialogSelected(ReviewResult result, int stars){

		Debug.Log ("DialogSelect " + result.ToString ());
		reviewData.count = 0;

		switch (result) {
		case ReviewResult.Review:
			reviewData.reviewedVersion = Constants.CURRENT_VERSION;
			Application.OpenURL(Constants.GooglePlayURL);
			break;
		case ReviewResult.NoReview:
			reviewData.notDispMessage = true;
			break;
		case ReviewResult.LaterReview :
		case ReviewResult.Cancel:
			break;

		case ReviewResult.SendMessage :
			reviewData.notDispMessage = true;
			float ver = Constants.CURRENT_VERSION;
			keyboard = TouchScreenKeyboard.Open("■評価:" + stars + "\n■アプリバージョン:" + string.Format("{0:0.00}",ver) + "\n" + mailMessasge, TouchScreenKeyboardType.Default, true, true);
			break;
		}
	}

	void Update(){
		if (keyboard != null && keyboard.done) {
			string text = keyboard.text;
			Singleton<AnalyticsManager>.Instance.sendUsersMessage("Review", text);
			Singleton<NiftyCloudService>.Instance.sendReviewMessage(text);
			NativeDialogs.Instance.ShowMessageBox("ご意見ありがとうございました", string.Empty, new []{"OK"}, true, (b) => { });
			keyboard = null;
		}
	}

	public void DebugReset(){
		reviewData = new ReviewData ();
		Singleton< SaveManager >.Instance.saveReview(reviewData);
	}
}

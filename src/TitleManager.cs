/*
 * Runs the title screen. Start launches the version check, common resource loading and the telop
 * together, and each sets its own flag through a callback. Update shows the tap prompt and the
 * title tween once all three flags are set. tapScreen moves to stage select only under that same
 * condition, so the order in which the three tasks finish does not matter.
 */
using UnityEngine;

public class TitleManager : MonoBehaviour {

	private bool resourceLoadFinish = false;
	private bool updateCheckFinish = false;
	private bool telopFinish = false;

	[SerializeField]
	private UILabel tapStartLabel;
	[SerializeField]
	private UpdateChecker updateChecker;
	[SerializeField]
	private LoadCommonResource loadResource;
	[SerializeField]
	private TweenPosition titleMoveTween; 

	private System.DateTime checkingTime;
	private System.DateTime loadingTime;
	private System.DateTime totalTime;
	[SerializeField]
	TitleTelop titleTelop;

	void Awake(){
		// This object stays inactive until Update turns it on together with the tap label.
		titleMoveTween.gameObject.SetActive (false);
	}

	// Use this for initialization
	void Start () {
		// All three timers start at the same moment, so each logged duration is measured from
		// Start.
		checkingTime = System.DateTime.Now;
		loadingTime = System.DateTime.Now;
		totalTime = System.DateTime.Now;
		Singleton<AudioManager>.Instance.playBGM ( BGM_TAG.TITLE );
		//Update Checker→Resource Load
		updateChecker.checkVersion (updateCheckEndCall);
		loadResource.resourcesLoadingStart( resourceLoadEndCall );

		tapStartLabel.gameObject.SetActive (false);
		titleTelop.telopStart( telopFinishCallBack );

	}

	// Update is called once per frame
	void Update () {
		// The activeSelf test makes the reveal and the total-time log happen only once, on the
		// first frame where all three flags are true.
		if (!tapStartLabel.gameObject.activeSelf
		    && resourceLoadFinish
		    && updateCheckFinish
		    && telopFinish
		    ) {
			//Tap Start
			tapStartLabel.gameObject.SetActive (true);
			titleMoveTween.gameObject.SetActive (true);
			Debug.Log ( "@Total Time : "  + (System.DateTime.Now - totalTime).TotalMilliseconds );
		}
	}


	private void telopFinishCallBack()
	{
		telopFinish = true;
		Debug.Log ("telopFinish");
	}

	public  void tapScreen(){
		//誰かが読み込み終わらないとタイトルに進まないようにする。
		if (resourceLoadFinish && updateCheckFinish && telopFinish ) {
			//次のシーン(ステージ選択)へ遷移
			Singleton<GameController>.Instance.gotoStageSelectScene();
		}
	}

	private void updateCheckEndCall(){
		updateCheckFinish = true;
		Debug.Log ( "@Checking Time : "  + (System.DateTime.Now - checkingTime).TotalMilliseconds );
	}

	private void resourceLoadEndCall(){
		resourceLoadFinish = true;
		Debug.Log ( "@Resources Load Time : "  + (System.DateTime.Now - loadingTime).TotalMilliseconds );
	}

}

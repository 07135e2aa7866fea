/*
 * Owns the reward provider: initialize registers handlers that add received points as coins and
 * show a dialog, then marks the manager ready, and until then showRewardWall, checkResult and the
 * resume check do nothing. Each resume from pause asks the provider to check for new rewards.
 */
using UnityEngine;

public class RewardManager : Singleton<RewardManager> {

	[SerializeField] IReward reward;

	bool initialized;

	public void initialize(){
		reward.initialize (rewardSuccess, rewardFailed);
		initialized = true;
	}

	public bool initializeFinished(){
		return initialized;
	}

	public void showRewardWall(){
		if (!initialized) {
			return;
		}
		reward.showRewardWall ();
	}

	public void checkResult(){
		if (!initialized) {
			return;
		}
		reward.checkResult ();
	}

	private void rewardSuccess(int point){
		Debug.Log ("RewardSuccess : " + point);
		Singleton<CoinManager>.Instance.addCoin (point);
		NativeDialogs.Instance.ShowMessageBox ("報酬受取", "ぴよコイン " + point + "枚を受け取りました", new[] {"OK"}, true, (b) => { });
	}
	
	private void rewardFailed(){
		Debug.Log ("RewardFailed");
	}

	protected override void Awake(){
		base.Awake ();
		DontDestroyOnLoad (gameObject);
	}

	void OnApplicationPause(bool pause){
		if (!initialized) {
			return;
		}
		if (!pause) {
			checkResult ();
		}
	}
}

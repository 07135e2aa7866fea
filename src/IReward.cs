/*
 * Base for reward-wall providers: initialize stores the success and failure callbacks before
 * calling the subclass's initializeReward, so subclasses can raise them from provider events, and
 * getUserID reads the saved user ID from SaveManager.
 */
using UnityEngine;
using System;

public abstract class IReward : MonoBehaviour {

	protected Action<int> successCallBack;
	protected Action failedCallBack;

	protected abstract void initializeReward();

	public abstract void showRewardWall();

	public abstract void checkResult();

	/// <summary>
	/// 初期化処理
	/// </summary>
	/// <param name="successCall">Success call.</param>
	/// <param name="failedCall">Failed call.</param>
	public void initialize(Action<int> successCall, Action failedCall){
		successCallBack = successCall;
		failedCallBack = failedCall;

		initializeReward();
	}
	
	protected string getUserID(){
		return Singleton<SaveManager>.Instance.loadUserID();
	}
}

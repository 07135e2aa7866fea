/*
 * Connects the reward flow to the Metaps Android plugin: initializeReward subscribes to the
 * plugin's point and error events, starts the SDK in test mode for debug builds and production
 * mode otherwise, and stores the user ID used to open the offer wall. showRewardWall and
 * checkResult do nothing until the plugin reports that initialization is finished. Points go to
 * the success callback and errors to the failure callback, and OnDestroy removes both handlers.
 */
using UnityEngine;

public class MetapsReward : IReward {

	[Label("Metaps ApplicationID")][SerializeField] string applicationId = "YOUR_METAPS_APPLICATION_ID";

	string endUserId = string.Empty;
	string scenario = string.Empty;

	public override void showRewardWall(){
		if(MetapsPluginAndroid.IsInitializationFinished()) {
			MetapsPluginAndroid.LaunchOfferWall(endUserId, scenario);
		}
   	}
	
	/// <summary>
	/// 報酬確認（実装に依存）
	/// </summary>
	public override void checkResult(){
		if(MetapsPluginAndroid.IsInitializationFinished()) {
			MetapsPluginAndroid.SendAction(applicationId);
			MetapsPluginAndroid.RunInstallReport();
        }
	}

	protected override void initializeReward(){
		MetapsPluginAndroid.retrievePoints += MetapsRetrivePoints;
		MetapsPluginAndroid.finalizeOfferOnError += MetapsFinalizeOfferOnError;
		
	   	// The plugin is reached through JNI, so the current thread is attached to the Java VM
	   	// before the SDK is started.
	   	AndroidJNI.AttachCurrentThread();
		
		
		if (Debug.isDebugBuild) {
			MetapsPluginAndroid.Initialize(applicationId, true, MetapsPluginAndroid.SdkModeTest());
		}else{
			MetapsPluginAndroid.Initialize(applicationId, true, MetapsPluginAndroid.SdkModeProduction());
		}
		
		endUserId = getUserID();
	}
	
	void OnDestroy(){
		MetapsPluginAndroid.retrievePoints -= MetapsRetrivePoints;
		MetapsPluginAndroid.finalizeOfferOnError -= MetapsFinalizeOfferOnError;
	}


	

	////////////////////////////////////
	////////Callback/////////////////////
	/////////////////////////////////////
	public void MetapsRetrivePoints(int points, MetapsPluginAndroid.Offer offer) {
		Debug.Log ("Metaps Reward Success:" + offer.AppName + ", " + points);
		successCallBack (points);
    }

	public void MetapsFinalizeOfferOnError(MetapsPluginAndroid.Offer offer) {
		Debug.LogError ("Metaps Reward Error :" + offer.AppName);
		failedCallBack ();
	}
}

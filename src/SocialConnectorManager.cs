/*
 * Shares a message with the common message appended, optionally with a screenshot, records the
 * share for the share bonus, and reports the scene to analytics.
 */
using UnityEngine;
using System.Collections;

public class SocialConnectorManager : Singleton<SocialConnectorManager> {

	//共通メッセージ
	[Heading("共通メッセージ")]
	[SerializeField] string _hoge1;
    [SerializeField][Multiline]
    string commonMessage = "カワイイ顔して撃って！守って！大戦争！\n無料ゲームアプリ【ひよこ大戦争 ～ひよこ干支になる～】\n#ひよこ大戦争";

	float caputureWaitTime = 0.3f;

	public void sendTextMessage(string mes, string scene){
		 SocialConnector.Share(mes + "\n" + commonMessage, string.Empty, null);
		recordShare();
		Singleton<AnalyticsManager>.Instance.sendSocialConnect (scene);
	}

	public void sendScreenShotMessage(string mes, string scene){
		StartCoroutine (_sendScreenShot (mes));
		Singleton<AnalyticsManager>.Instance.sendSocialConnect (scene);
	}

	string imagePath {
		get {
			return Application.persistentDataPath + "/SSImage.jpg";
		}
	}

	IEnumerator _sendScreenShot( string mes ){
		
		// A relative name is written under persistentDataPath on mobile, where imagePath points;
		// the wait gives the capture time to finish before the file is shared.
		Application.CaptureScreenshot ("SSImage.jpg");
		yield return new WaitForSeconds(caputureWaitTime);
		SocialConnector.Share(mes + "\n" + commonMessage, string.Empty, imagePath);
		recordShare();
	}	

	// シェアボーナスの記録（SS_ShareBonusのマークが消える）。saveはloadの後でないと保存しない
	void recordShare(){
		SaveManager.ShareBonus.load();
		SaveManager.ShareBonus.save(System.DateTime.Now);
	}
}

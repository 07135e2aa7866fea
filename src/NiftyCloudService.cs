/*
 * Persists across scene loads and signs up an NCMB user named by the saved user ID, with an empty
 * email and password, ignoring the result. Review text is saved as a ReviewMessage object without
 * waiting for completion.
 */
using UnityEngine;

public class NiftyCloudService: Singleton<NiftyCloudService> {
	private static NCMB.NCMBCallback dx;

	private void Start () {
		DontDestroyOnLoad(gameObject);

	
			var user = new NCMB.NCMBUser();
		
			//ニフティのユーザ登録用ID。ユーザー固有のIDです。
			user.UserName = Singleton<SaveManager>.Instance.loadUserID();
			//ユーザーのメールアドレス
			user.Email = string.Empty;
			//ユーザーのパスワード
			user.Password = string.Empty;
		
			//ユーザの新規登録
			user.SignUpAsync((NCMB.NCMBException e) => {
		});



	}

	public void sendReviewMessage(string message){
		Debug.Log ("nifty Review Message");
		NCMB.NCMBObject review = new NCMB.NCMBObject ("ReviewMessage");
		review ["Message"] = message;
		review.SaveAsync ();
	}

}

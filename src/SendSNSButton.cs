/*
 * Adds its own click handler to the UIButton at Start; a click shares the serialized message for
 * the given scene through SocialConnectorManager, as text only or with a screenshot depending on
 * the flag.
 */
using UnityEngine;

/// <summary>
/// シェアボタン
/// </summary>
[RequireComponent(typeof(UIButton))]
public class SendSNSButton : MonoBehaviour {

	void Start () {
		GetComponent<UIButton>().onClick.Add(new EventDelegate (this, "onClick"));
	}
	
	private void onClick()
	{
		share ();
	}

	void share(){
		if (!screenShot) {
			Singleton<SocialConnectorManager>.Instance.sendTextMessage(message, scene);
		} else {
			Singleton<SocialConnectorManager>.Instance.sendScreenShotMessage(message, scene);
		}
	}

	[Multiline][SerializeField] protected string message;

	//スクリーンショットも一緒に送る
	[SerializeField] protected bool screenShot;

	//シェアする画面
	[SerializeField] string scene = string.Empty;

}

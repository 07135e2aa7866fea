/*
 * Shows a one-off banner that slides down from just above the top of the screen, holds there for
 * dispTime seconds, then slides back up, calls the caller's callback and destroys itself. show
 * sets the text and start position, adds a TweenPosition and activates the object. The tween's
 * finish messages then chain ForwardTweenEndCall, a delayed DispTimeEndCall and
 * ReverseTweenEndCall.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ChallengePopUI : MonoBehaviour
{
	private System.Action showEndCallBack;

	[SerializeField]
	private UISprite frameSprite;
	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private float motionTime = 1.0f;
	[SerializeField]
	private float dispTime = 1.0f;

	[SerializeField]
	private AudioClip seAudio;

	private TweenPosition tweenPos ;

	private void Awake()
	{
		// Starts hidden so nothing is visible until show positions and activates it.
		this.gameObject.SetActive( false );
	}

	public void show( UIRoot guiRoot ,string achieveName , System.Action callback )
	{
		titleLabel.text = achieveName;
		showEndCallBack = callback;

		// Example: with Screen.height 640, pixelSizeAdjustment 1 and a frame 100 high, the start y
		// is 320 + 50 = 370, just beyond the top edge, and the tween ends at 270.
		float half_height = Screen.height * guiRoot.pixelSizeAdjustment * 0.5f;
		this.gameObject.transform.localPosition = new Vector3( 0 , half_height + frameSprite.height * 0.5f , 0 );

		tweenPos = this.gameObject.AddComponent<TweenPosition>();
		tweenPos.from = this.gameObject.transform.localPosition;
		tweenPos.to = this.gameObject.transform.localPosition + new Vector3( 0 , -frameSprite.height , 0 );
		tweenPos.duration = motionTime;
		tweenPos.eventReceiver = gameObject;
		tweenPos.callWhenFinished = "ForwardTweenEndCall";
		this.gameObject.SetActive( true );

		if ( seAudio != null ){
			AudioSource se_audio = this.GetComponent<AudioSource>();
			if ( se_audio != null ){
				se_audio.PlayOneShot(seAudio);
			}
		}
	}
	

	/// <summary>
	/// 進むトゥイーンが終わった時に呼ばれるメソッド
	/// </summary>
	private void ForwardTweenEndCall(){
		// Holds the banner in place before the reverse slide begins.
		Invoke( "DispTimeEndCall" , dispTime );
	}

	private void DispTimeEndCall(){
		tweenPos.PlayReverse();
		tweenPos.eventReceiver = gameObject;
		tweenPos.callWhenFinished = "ReverseTweenEndCall";
	}

	/// <summary>
	/// 戻るトゥイーンが終わった時に呼ばれるメソッド
	/// </summary>
	private void ReverseTweenEndCall()
	{
		showEndCallBack();
		Destroy( this.gameObject );
	}
}

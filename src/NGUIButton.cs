/*
 * Turns NGUI touch callbacks into press, release and cancel handling for a button: the handlers
 * set an Animator's OnPress bool and play a sound effect through the AudioManager singleton.
 * OnPress and the drag callbacks react only when the current touch was pressed on this GameObject;
 * a release over the button runs buttonClicked, which executes every clickEvents delegate, and a
 * release elsewhere goes to the cancel path. Subclasses can override the virtual handlers.
 * Animator speed is kept at the inverse of Time.timeScale, rechecked on enable, in Update and
 * before each animated handler.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// ボタン(NGUI)
/// </summary>
public class NGUIButton : MonoBehaviour
{
	/// <summary>
	/// 効果音
	/// </summary>
	public SE_TAG 				pressDownSE = SE_TAG.BUTTON_PUSHDOWN;	// 押された
	public SE_TAG 				pressUpSE = SE_TAG.BUTTON_PUSHUP;		// 離された
	public SE_TAG 				pressCancelSE = SE_TAG.BUTTON_CANCEL;	// ボタン外で離された

	/// <summary>
	/// クリックイベント
	/// </summary>
	[HideInInspector] public List<EventDelegate> clickEvents = new List<EventDelegate>();

	// --------------------------------------------------
	// Inspector
	// --------------------------------------------------
	[SerializeField][Heading("効果音")] private string		_hoge;				// 見出し
	[HideInInspector] public int							sendEvent;

	// --------------------------------------------------
	// メンバ変数
	// --------------------------------------------------
	private Vector3				defaultScale;							// デフォルトスケール
	/// <summary>
	/// Tracks whether the pressed state has been shown, so drag over and drag out each fire once
	/// per transition.
	/// </summary>
	protected bool				pressing = false;						// 押されているか
	/// <summary>
	/// Last timeScale applied to the Animator; starting at 1 means a check under timeScale 1
	/// changes nothing.
	/// </summary>
	private float				crrentTimeScale = 1;					// 現在のタイムスケール
	protected Animator			anim;

	// --------------------------------------------------
	// イベント
	// --------------------------------------------------

	/// <summary>
	/// ボタンが押されたイベント
	/// </summary>
	protected virtual void buttonPressed(){
		checkAnimationScale();
		anim.SetBool("OnPress", true);
		Singleton<AudioManager>.Instance.playSE( pressDownSE );
	}

	/// <summary>
	/// ボタンが離されたイベント
	/// </summary>
	protected virtual void buttonPressOut(){
		checkAnimationScale();
		anim.SetBool("OnPress", false);
		Singleton<AudioManager>.Instance.playSE( pressCancelSE );
	}

	/// <summary>
	/// クリックされたイベント
	/// </summary>
	protected virtual void buttonClicked(){
		checkAnimationScale();
		anim.SetBool("OnPress", false);
		Singleton<AudioManager>.Instance.playSE( pressUpSE );
		clickedEvent();
	}

	/// <summary>
	/// クリックされたイベント
	/// </summary>
	protected virtual void clickedEvent(){
		foreach (EventDelegate ed in clickEvents) {
			ed.Execute ();
		}
	}

	/// <summary>
	/// ボタンが離されたイベント
	/// </summary>
	protected virtual void buttonCanceled(){
		cancelEvent ();
	}


	/// <summary>
	/// キャンセルイベント
	/// </summary>
	protected virtual void cancelEvent(){
	}

	// --------------------------------------------------
	// MonoBehaviour メソッド
	// --------------------------------------------------
	protected virtual void Awake(){
		// 現在のスケール保存
		this.defaultScale = this.transform.localScale;
		this.anim = GetComponent<Animator> ();
	}

	protected virtual void Update(){

		// アニメーションスピード調整
		if(this.crrentTimeScale != Time.timeScale) {
			checkAnimationScale();
		}
	}

	// アニメーションスピードのチェックと修正
	protected void checkAnimationScale(){
		float time = Time.timeScale;

		// 前回と時間が違い、ゼロより大きい場合のみ
		if(time != crrentTimeScale && time > 0) {

			// アニメーションスピード調整
			Animator animator = GetComponent<Animator> ();
			animator.speed = 1  /  time;

			crrentTimeScale = time;
		}
	}

	private void OnEnable()
	{
		checkAnimationScale();
	}

	private void OnDisable()
	{
		// Restores the scale saved in Awake, undoing any scale change made while the button was
		// enabled.
		this.transform.localScale = this.defaultScale;
	}

	// 範囲内でドラッグされている
	private void OnDragOver(){
		// 押されてない
		if(!pressing && UICamera.currentTouch.pressed == this.gameObject) {
			buttonPressed();
			pressing = true;
		}
	}

	// 範囲外でドラッグされている
	private void OnDragOut(){
		// 押されていて、押されたボタンの場合
		if(pressing && UICamera.currentTouch.pressed == this.gameObject) {
			buttonPressOut();
			pressing = false;
		}
	}

	// 範囲内で押されている
	private void OnPress(bool isDown){

		// 押されたボタンではない場合
		if(UICamera.currentTouch.pressed != this.gameObject) {
			return;
		}

		// 押された
		if(isDown) {
			buttonPressed();
			pressing = true;
		}

		// 離された
		// 範囲内で離された
		else if(UICamera.hoveredObject == this.gameObject) {
			buttonClicked();
		}else{
			buttonCanceled();
		}

	}

}

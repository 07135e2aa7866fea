/*
 * Scrolls this object horizontally from touch drags, keeps it moving with decaying momentum after
 * release, and pulls it back when it ends near either edge. onTouchDown, onDragging and onTouchUp
 * are public entry points; they move the transform directly and measure the drag distance and
 * duration that set the release speed. Update applies momentum in scrolling and then bounce, which
 * eases the position back inside a band bounceStartDistance wide at each end, and LateUpdate
 * finally clamps local X and Y to moveMin to moveMax.
 */
using UnityEngine;

// スクロール移動カメラ
public class ScrollMoveCamera : MonoBehaviour {

	// BGをドラッグして移動させる物
	public float			scrollSpeedFactor = 120.0f;
	public float			scrollMaxSpeed = 1.0f;				// スクロール速度MAX数値
	public float			scrollDeceleration = 0.97f;			// スクロール減速値 1.0以下
	public Vector2			moveMin = new Vector2(0,0);			// 最小移動位置
	public Vector2			moveMax = new Vector2(10,0);		// 最大移動位置
	public float			bounceStartDistance = 0.5f;			// 跳ねかえりの開始値
	public float			bounceSpeed = 0.03f;				// 跳ねかえり速度


	// --------------------------------------------------
	// Inspector
	// --------------------------------------------------
	[SerializeField]
	private float			resetNoDragTime = 0.2f;				// このドラッグしてない秒数の場合リセットする

	// --------------------------------------------------
	// 変数
	// --------------------------------------------------

	private bool			onDrag = false;						// BGドラッグ中

	private float			dragStartTime;						// ドラッグ開始時間
	private float			dragDistance;						// ドラッグ中の移動距離
	private float			dragMoveMax;						// ドラッグ中の最大移動距離
	private float			lastDragTime;						// ドラッグ中の最終時間

	private bool			onScroll = false;					// スクロール中
	private float			scrollSpeed = 0.0f;					// スクロール速度

	private bool			onBounce = false;					// リミッター範囲外にある


	/// <summary>
	/// dragMoveMax caps movement per drag call relative to screen width, e.g. 800 pixels gives 2
	/// units.
	/// </summary>
	private void Start(){

		// ドラッグ調整
		this.dragMoveMax = Screen.width / 400f;
	}

	private void Update(){
		scrolling();
		bounce();
	}

	private void LateUpdate(){
		this.transform.localPosition = new Vector3(
			Mathf.Clamp(this.transform.localPosition.x, this.moveMin.x, this.moveMax.x),
			Mathf.Clamp(this.transform.localPosition.y, this.moveMin.y, this.moveMax.y),
			this.transform.localPosition.z
		);
	}

	// スクロール処理
	private void scrolling(){

		// スクロール中ではない or リバウンド中 or ドラッグ中，，，何もしない
		if(!onScroll || onBounce || onDrag){
			// Momentum pauses during a drag or a bounce, and the bounce takes over near the edges.
			return;
		}

		// スクロール速度移動
		this.scrollSpeed = Mathf.Clamp(this.scrollSpeed * this.scrollDeceleration, -this.scrollMaxSpeed, this.scrollMaxSpeed);
		this.transform.localPosition = this.transform.localPosition + new Vector3(this.scrollSpeed, 0, 0);
	}

	// スクロールをやめる
	private void scrollingStop(){
		this.scrollSpeed = 0.0f;
		this.onScroll    = false;
	}

	// リバウンド処理
	private void bounce(){
		// ドラッグ中は何もしない
		if(onDrag){
			return;
		}

		// 跳ね返りの移動量
		float s;

		// 移動最小値以下
		if(this.moveMin.x + this.bounceStartDistance > this.transform.localPosition.x){
			// s is the signed distance back to the band edge, positive near the minimum and
			// negative near the maximum; e.g. moveMin.x 0, bounceStartDistance 0.5 and x 0.1 give
			// s 0.4.
			s = this.moveMin.x + this.bounceStartDistance - this.transform.localPosition.x;

		// 移動最大値以上
		}else if(this.moveMax.x - this.bounceStartDistance < this.transform.localPosition.x){
			s = this.moveMax.x - this.bounceStartDistance - this.transform.localPosition.x;

		// 制限範囲内
		}else{
			this.onBounce = false;
			return;
		}

		// Each frame moves s * bounceSpeed, so with 0.03 it closes 3% of the remaining gap per
		// frame and eases in.
		onBounce = true;

		// 開始位置調整
		if(Mathf.Abs(s) < 0.01f){

			// Within 0.01 the object snaps onto the band edge, Y is set to 0, and all motion ends.
			if(s > 0.0f){
				this.transform.localPosition = new Vector3(this.moveMin.x + this.bounceStartDistance, 0, this.transform.localPosition.z);
			}else{
				this.transform.localPosition = new Vector3(this.moveMax.x - this.bounceStartDistance, 0, this.transform.localPosition.z);
			}

			this.onBounce         = false;
			this.onScroll         = false;
			this.scrollSpeed      = 0.0f;
			return;
		}

		// リバウンド移動
		this.transform.localPosition = this.transform.localPosition + new Vector3(s * this.bounceSpeed, 0, 0);

	}

	//--------------------------------
	// 関数
	//--------------------------------

	// 押された時
	public void onTouchDown(Vector2 pos){
		this.onDrag        = true;
		this.dragStartTime = Time.time;
		this.dragDistance  = 0.0f;
		this.lastDragTime  = Time.time;
		scrollingStop();
	}

	// 離された時
	public void onTouchUp(Vector2 pos){
		this.onDrag = false;

		// ドラッグしていなかった時間をチェック
		float deltaTime = Time.time - this.lastDragTime;
		// A touch held still longer than resetNoDragTime before lifting gives no momentum.
		if(deltaTime > this.resetNoDragTime){
			return;
		}

		// 何秒間ドラッグしていたか
		deltaTime = Time.time - this.dragStartTime;

		// ドラッグしていない
		if(deltaTime <= 0.0f){
			return;
		}

		// ドラッグしていた場合，，スクロール速度を計算する
		this.onScroll    = true;
		// dragDistance has the sign of the object's movement, so momentum continues it; e.g. 1.2
		// units over 0.1 s with factor 120 gives 0.1 units per frame.
		this.scrollSpeed = this.dragDistance / (deltaTime * this.scrollSpeedFactor);
	}


	// ドラッグされている時（ドラッグ距離としては取らない）
	// 前フレーム時と同じ場合も呼ばれてしまう
	public void onDragging(Vector2 pos, Vector2 delta){

		// 前回のドラッグから指定時間経過していた場合リセットする
		float s = Time.time - lastDragTime;
		// A pause longer than resetNoDragTime restarts the measurement, so only the latest stroke
		// sets the release speed.
		if(s > this.resetNoDragTime){
			this.dragStartTime = Time.time;
			this.dragDistance  = 0.0f;
		}

		this.lastDragTime = Time.time;

		// 実際に動かす分
		float dragMoveDistance = delta.x / 100.0f;
		dragMoveDistance = Mathf.Clamp(dragMoveDistance, -this.dragMoveMax, this.dragMoveMax);

		this.transform.localPosition = this.transform.localPosition + new Vector3(-dragMoveDistance, 0, 0);


		// 方向が逆だった場合リセットする
		if((this.dragDistance > 0.0f && dragMoveDistance > 0.0f) ||
		   (this.dragDistance < 0.0f && dragMoveDistance < 0.0f)){

			this.dragStartTime = Time.time;
			this.dragDistance  = 0.0f;
		}
		this.dragDistance -= dragMoveDistance;
	}


}

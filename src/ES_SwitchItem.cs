using UnityEngine;

/// <summary>
/// Class name : ES_SwitchItem
/// Summary    : Equip Status Scene : 表示切替アイテム
/// </summary>
public class ES_SwitchItem : MonoBehaviour {

	[SerializeField,Label("切替TweenPosition")]
	TweenPosition[]
		tweenItems;
	[SerializeField,Label("切替時間")]
	float switchTime = 0.1f;

	/// <summary>
	/// Invoking Awake() by the UnityEngine.
	/// </summary>
	private void Awake()
	{
		// Every tween takes the same duration, so show and hide last exactly switchTime; null
		// entries in the array are skipped.
		foreach( var tween in tweenItems ) {
			if( tween == null ) continue;
			tween.duration = switchTime;
		}
	}

	/// <summary>
	/// 表示する
	/// </summary>
	public void show()
	{
		foreach( var tween in tweenItems ) {
			if( tween == null ) continue;
			Debug.Log( "reverse :" + tween.gameObject.name );
			tween.enabled = true;
			// Showing plays the tween backward and hiding plays it forward, so each tween's "from"
			// is the visible position.
			tween.PlayReverse();
		}
	}


	/// <summary>
	/// 非表示にする
	/// </summary>
	public void hide()
	{
		foreach( var tween in tweenItems ) {
			if( tween == null ) continue;
			Debug.Log( "forward :" + tween.gameObject.name );
			tween.enabled = true;
			tween.PlayForward();
		}
	}
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Class name : ES_SwitchEquipAndStatus
/// Summary    : Equip Status Scene : 装備と能力の表示切り替えクラス
/// </summary>
public class ES_SwitchEquipAndStatus : MonoBehaviour {

	[SerializeField] ES_SwitchItem[]
		equipItem,		// 装備フレーム・ボタンアイテム
		statusItem;		// 能力フレーム・ボタンアイテム

	bool isSwitching;

	[SerializeField, Label("切替アニメーションタイム")]float switchingTime = 0.3f;


	/// <summary>
	/// 装備表示切り替え.
	/// </summary>
	public void switchEquipView()
	{
		// Taps during a running switch are dropped so the two views are never animated at the same
		// time.
		if( isSwitching) return;
		Debug.Log( "switch equip view" );
		StartCoroutine( switching( equipItem, statusItem ) );
	}

	/// <summary>
	/// 能力表示切り替え.
	/// </summary>
	public void switchStatusView()
	{
		if( isSwitching) return;
		Debug.Log( "switch status view" );
		StartCoroutine( switching( statusItem, equipItem ) );
	}

	/// <summary>
	/// 表示切り替え.
	/// </summary>
	/// <returns>The switching.</returns>
	/// <param name="showItem">表示対象.</param>
	/// <param name="hideItem">非表示対象.</param>
	IEnumerator switching( ES_SwitchItem[] showItem, ES_SwitchItem[] hideItem )
	{
		// The hide tweens run first; the objects are deactivated only after switchingTime, so
		// switchingTime should not be shorter than the items' tween time.
		isSwitching = true;

		// 非表示
		foreach( var hide in hideItem ) {
			hide.hide();
		}
		// アニメーション待ち
		yield return new WaitForSeconds( switchingTime );

		foreach( var hide in hideItem ) {
			hide.gameObject.SetActive( false );
		}
		foreach( var show in showItem ) {
			show.gameObject.SetActive( true );
			// 表示アニメーション実行（Y軸位置変更）
			show.show();
		}
		// Cleared only after the shown items are started, so a second switch cannot start until
		// this one has finished.
		isSwitching = false;
	}
}

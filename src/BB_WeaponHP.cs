/*
 * Shows an NGUI slider over a weapon for dispTime seconds after each drop in its HP, following the
 * weapon by mapping its position through the game camera into UI space. When the weapon is gone or
 * inactive, the bar destroys itself.
 */
using UnityEngine;

/// <summary>
/// 武器に付けるHPバー処理
/// </summary>
[RequireComponent(typeof(UISlider))]
public class BB_WeaponHP : MonoBehaviour {
	private WE_IWeapon targetWeapon;
	private Camera gameCamera;
	private Camera guiCamera;
	private UISlider hpBar;
	[SerializeField]
	private float offsetY;
	private float dispDeltaTime;
	private float currentHP;
	[SerializeField]
	private float dispTime = 1f;

	public void initialize( WE_IWeapon target ) {
		gameCamera = GameObject.FindGameObjectWithTag( "MainCamera" ).camera;
		guiCamera = UICamera.mainCamera;
		hpBar = GetComponent<UISlider>();
		
		targetWeapon = target;
		currentHP = targetWeapon.hp;
		hpBar.backgroundWidget.gameObject.SetActive( false );
		hpBar.foregroundWidget.gameObject.SetActive( false );
	}
	
	private void Update() {
		
		//削除対象であるか
		if ( targetWeapon == null ||
			targetWeapon.gameObject.activeSelf == false ||
			targetWeapon.gameObject.activeInHierarchy == false ) {
			//削除対象
			Destroy( this.gameObject );
			return;
		}

		//HPが減ったら値を更新する
		if (currentHP > targetWeapon.hp ) {
			currentHP = targetWeapon.hp;
			dispDeltaTime = dispTime;

			hpBar.backgroundWidget.gameObject.SetActive( true );
			hpBar.foregroundWidget.gameObject.SetActive( true );
		}

		//表示中なら
		if ( dispDeltaTime > 0 ) {
			//表示時間減算
			dispDeltaTime -= Time.deltaTime;
			//表示時間終了
			if ( dispDeltaTime <= 0 ) {
				dispDeltaTime = 0;
				hpBar.backgroundWidget.gameObject.SetActive( false );
				hpBar.foregroundWidget.gameObject.SetActive( false );
			} else {
				//主題の座標をスクリーン座標に変換
				Vector3 targetScreenPoint = gameCamera.WorldToScreenPoint (targetWeapon.transform.position + ( targetWeapon.transform.up * offsetY ) );
				Vector3 targetGUIPoint = guiCamera.ScreenToWorldPoint( targetScreenPoint );
				this.transform.position = targetGUIPoint;
				hpBar.value = ( targetWeapon.hp / targetWeapon.maxhp );
			}
		}
	}
}

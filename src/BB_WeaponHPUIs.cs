/*
 * Spawns one HP bar per weapon under this object through NGUITools.AddChild and binds it to that
 * weapon.
 */
using UnityEngine;

/// <summary>
/// 武器紐づきのHPバーの生成管理
/// </summary>
public class BB_WeaponHPUIs : MonoBehaviour {
	[Label("HPバープレハブ")]
	[SerializeField]
	private BB_WeaponHP hpBarPrefab;

	//体力バー追加取得
	public void addHPBar( WE_IWeapon weapon ) {
		GameObject clone = NGUITools.AddChild( this.gameObject , hpBarPrefab.gameObject );
		clone.GetComponent<BB_WeaponHP>().initialize( weapon );
	}
}

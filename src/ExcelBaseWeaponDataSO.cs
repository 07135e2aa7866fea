/*
 * Asset container for the base weapon records that WeaponDataManager indexes by weapon type.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExcelBaseWeaponDataSO : ScriptableObject {
	public List<BaseWeaponData> list = new List<BaseWeaponData>();
}

/*
 * Holds three integer point values for an enemy weapon, each defaulting to 1.
 */
using UnityEngine;

public class BB_EnemyWeaponData : MonoBehaviour {

	public int atk_point = 1;
	public int hp_point = 1;
	public int aspd_point = 1;
}

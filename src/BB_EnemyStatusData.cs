/*
 * Inspector-set data for an enemy: HP (default 500), rotation settings and rate fields for weapon
 * attack, HP and attack speed.
 */
using UnityEngine;

public class BB_EnemyStatusData : MonoBehaviour {

	public EnemyRollTypeEnum rollType;
	public int HP = 500;
	public float rollSpeed = 1f;
	public float rollQuickTime = 1f;
	public float rollAngle = 90f;
	public float weaponATKRate = 1f;
	public float weaponHPRate = 1f;
	public float weaponASPDRate = 1f;
	public float weaponFirstATKRate = 1f;
}

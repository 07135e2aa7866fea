/*
 * Defends with lasers instead of bullets. Start builds targettingNum line renderers from
 * bulletPrefab. Each Update searches a fan ahead for opposing missiles and rockets, damages up to
 * targettingNum of them by atk every frame and draws a line to each. fire is overridden to spawn
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class WE_ShieldLaserWeapon : WE_IWeapon {

	[SerializeField][Heading("追撃性能 設定")]
	string __hoge;

	List<LineRenderer> laserLiner;
	
	[SerializeField][Label("索敵角度")]
	float searchAngle = 30;

	[Label("索敵距離")][SerializeField]
	float searchDistance = 3;

	[Label("ターゲット可能数")][SerializeField]
	int targettingNum = 1;
	
	public List<WE_IBullet> targetMissiles;

	float seInterval = 0.6f;

	/// <summary>
	/// Starts at float.MaxValue so the first frame with a target plays the sound at once.
	/// </summary>
	float seDelataTime = float.MaxValue;
	
	void Start () {
		targetMissiles = new List<WE_IBullet>();
		
		laserLiner = new List<LineRenderer>();
		
		for (int i = 0; i < targettingNum; i ++) {
			
			GameObject liner = Instantiate(bulletPrefab, transform.position, Quaternion.identity) as GameObject;
			liner.transform.parent = transform;
			liner.transform.localPosition = Vector3.zero;
			
			LineRenderer line = liner.GetComponent<LineRenderer>();
			
			line.SetVertexCount(2);
			
			line.SetPosition(0, Vector3.zero);
			line.SetPosition(1, Vector3.zero);
			
			laserLiner.Add(line);
		}
		
		
	}

	protected override GameObject fire (bool effectOn = true, bool seOn = true, bool motion = true)
	{

		return null;
	}
	
	protected override void Update () {
		base.Update();

		if (freezeTime > 0) {return;}
		
		Vector3 pos = transform.position + transform.up * shotPosAdd;
		
		targetMissiles.Clear();

		string tarTag = (tag == "PlayerWeapon") ? "EnemyBullet": "PlayerBullet";

		List<GameObject> findList = BB_Util.FindTarget.findFanEreaBullet(tarTag, pos, searchDistance, transform.up, searchAngle);
		
		foreach (GameObject go in findList) {
			
			WE_IBullet wb = go.GetComponent<WE_IBullet>();

			bool targetFull = false;
			
			switch (wb.weaponType) {
				
			case WeaponTypeEnum.Missile_A: 			
			case WeaponTypeEnum.Missile_B:
			case WeaponTypeEnum.Missile_C:
			case WeaponTypeEnum.Rocket_A:
			case WeaponTypeEnum.Rocket_B:
			case WeaponTypeEnum.Rocket_C:
				
				if (!targetMissiles.Contains(wb)) {
					
					targetMissiles.Add(wb);
					
					// Collecting stops once targettingNum bullets are held; bullets of other
					// weapon types in the fan are skipped.
					if (targetMissiles.Count >= targettingNum) {
						targetFull = true;
					}
				}
				break;
				
			}

			if (targetFull) {
				break;
			}
		}
		
		if (targetMissiles.Count > 0) {
			seDelataTime += Time.deltaTime;

			if (seDelataTime >= seInterval) {
				seDelataTime = 0;
				Singleton<AudioManager>.Instance.playSE(shotSE);
				playShotMotion();
			}
		}
		
		foreach (WE_IBullet obj in targetMissiles) {
			
			float oldHp = obj.hp;
			
			// atk is applied every frame a missile stays targeted; the challenge count rises only
			// on the frame its hp first drops to zero or below.
			obj.damaged(atk);

			if (oldHp > 0 && obj.hp <= 0) {
				if (tag == "PlayerWeapon") {
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Laser);
				}
			}
		}
		
		for (int i = 0; i < laserLiner.Count; i ++) {
			
			if (i < targetMissiles.Count) {
				
				WE_IBullet t = targetMissiles[i];
				
				laserLiner[i].SetPosition(0, pos);
				laserLiner[i].SetPosition(1, t.gameObject.transform.position);
				
			} else {
				
				// Unused lines collapse onto the weapon's position, so they draw nothing.
				laserLiner[i].SetPosition(0, transform.position);
				laserLiner[i].SetPosition(1, transform.position);
			}
		}

	}
}

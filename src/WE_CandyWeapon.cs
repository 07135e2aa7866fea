/*
 * Fires a burst of bullets from one trigger. The override sets stopFireTime so the base Update
 * stops its timer. A coroutine then spawns fireNum bullets through the base fire, fireInterval
 * seconds apart, randomly turning and scaling each bullet's velocity, and clears the flag once the
 * loop finishes.
 */
using UnityEngine;
using System.Collections;

public class WE_CandyWeapon : WE_IWeapon {
	
	[SerializeField][Heading("キャンディー設定")]
	string __hoge;

	[SerializeField][Label("発射数")] int fireNum = 10;
	[Label("発射間隔")][SerializeField] float fireInterval = 0.15f;
	[SerializeField][Label("ランダム角度")] float randomAngle = 30;
	[Label("ランダム速度 min")][SerializeField] float randomMinSpeedRate = 0.5f;
	[Label("ランダム速度 max")][SerializeField] float randomMaxSpeedRate = 3;


	protected override GameObject fire (bool effectOn = true, bool seOn = true, bool motion = true)
	{

		stopFireTime = true;
		
		StartCoroutine(createCandy(fireNum));

		return null;
	}
	
	IEnumerator createCandy (int num) {
		
		playShotMotion(); 

		for (int i = 0; i < num; i ++) {

			GameObject bulletObj = base.fire(false, false, false);

			if (bulletObj == null) {
				// The base fire returns null outside the battle or when atk or aspd is zero, and
				// the burst ends there.
				yield break;
			}
			
			Vector2 vel = bulletObj.rigidbody2D.velocity;

			vel = Quaternion.Euler(0, 0, Random.Range(-randomAngle, randomAngle)) * vel;

			// Each axis gets its own random factor, so with 0.5 to 3 a shot's direction changes as
			// well as its speed.
			vel.x *= Random.Range(randomMinSpeedRate, randomMaxSpeedRate);
			vel.y *= Random.Range(randomMinSpeedRate, randomMaxSpeedRate);

			bulletObj.rigidbody2D.velocity = vel;

			yield return new WaitForSeconds(fireInterval);

		}

		stopFireTime = false;

	}
}

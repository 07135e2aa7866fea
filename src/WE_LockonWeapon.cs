/*
 * Aims a rotating sprite at the nearest opposing nest inside a fan of lockonAng degrees ahead, and
 * fires from that sprite. Update turns the sprite by at most rollClampAng degrees each frame
 * toward the target. When no nest is found, it turns back toward the weapon body's own angle. fire
 * spawns bullets from the sprite's tip along the sprite's rotation rather than the body's, and
 * plays the motion after spawning.
 */
using UnityEngine;
using System.Collections.Generic;

public class WE_LockonWeapon : WE_IWeapon {
	
	[SerializeField][Heading("ロックオン設定")]
	string __hoge;

	[Label("回転するスプライト")][SerializeField]
	SpriteRenderer rollingSprite;

	GameObject target;

	[Label("回転速度")][SerializeField]
	float rollClampAng = 3;
	[Label("ロックオン角度")][SerializeField]
	float lockonAng = 70;
	
	protected override GameObject fire (bool effectOn = true, bool seOn = true, bool motion = true)
	{
		
		if (!battleManager.battleStart || battleManager.battleEnd) {return null;}
		if (atk == 0 || aspd == 0) {return null;}
		
		Vector3 pos = rollingSprite.transform.position + rollingSprite.transform.up * shotPosAdd;
		float deg = rollingSprite.transform.rotation.eulerAngles.z +90;
		
		Quaternion rot = Quaternion.Euler(0,0, deg);
		
		WE_IBullet bullet = BB_BulletPoolManager.recycleBullet(type);
		
		if (bullet == null) {
			GameObject bullObj = Instantiate(bulletPrefab) as GameObject;
			bullet = bullObj.GetComponent<WE_IBullet>();
		}
		
		BB_BulletPoolManager.registBullet(bullet);
		
		bullet.transform.position = pos; 
		bullet.transform.rotation = rot;
		
		bullet.init(this);

		createEffect(effectOn, pos, rollingSprite.transform.rotation);

		if (seOn && shotSE != SE_TAG.NONE) {
			
			Singleton<AudioManager>.Instance.playSE(shotSE);
		}

		if (motion) {
			playShotMotion();
		}
		
		return bullet.gameObject;
		

	}

	protected override void Update() {
		base.Update();

		if (!battleManager.battleStart || battleManager.battleEnd) {return;}
		if (freezeTime > 0) {return;}
		
		target = null;

		// Player weapons look for enemy nests and enemy weapons look for player nests; the first
		// object in the list is used.
		string targetTag = (tag == "PlayerWeapon") ? "EnemyNest": "PlayerNest";
		
		List<GameObject> list = BB_Util.FindTarget.findFanNearObject(targetTag, transform.position, transform.up, lockonAng);
		
		if (list != null && list.Count > 0) {
			target = list[0];
		}
		
		float targetAngle = 0;
		
		if (target != null) {
			
			targetAngle = MathMy.AngleVecToVecDeg(transform.position, target.transform.position) - 90;

		}	else {
			
			// With no target, the unsigned angle between the body's right axis and world right is
			// negated when the body's up vector points right, which recovers the body's signed z
			// angle.
			targetAngle = Vector2.Angle(transform.right, Vector2.right);

			if (transform.up.x > 0) {
				
				targetAngle = -targetAngle;
				
			}
			
		}
		
		float nowAngle = rollingSprite.transform.rotation.eulerAngles.z;
		
		float value = targetAngle - nowAngle;
		
		// Wraps the difference into -180..180 so the sprite turns the short way: a target of 10
		// and a current angle of 350 give -340, which wraps to 20 and is then clamped to 3.
		while ( value > 180)  {value -= 360;}
		while ( value < -180) {value += 360;}

		value = Mathf.Clamp(value, -rollClampAng, rollClampAng);

		rollingSprite.transform.rotation = Quaternion.Euler(0, 0, nowAngle + value);

	}




}

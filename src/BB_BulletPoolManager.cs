/*
 * Static bullet pool. The object registered in Awake parents live bullets and a lazily created
 * DisablePool child that holds deactivated ones. destroyBullet stores bullets of recyclable types
 * inactive and destroys the rest. recycleBullet reactivates and removes the first stored bullet of
 * the requested type, or returns null when none match or the type is not pooled. registBullet and
 * the pooling branch of destroyBullet need Awake to have run.
 */
using UnityEngine;
using System.Collections.Generic;

public class BB_BulletPoolManager : MonoBehaviour {

	static GameObject instance;
	static GameObject disablePool;
	static List<WE_IBullet> disableBulletList = new List<WE_IBullet>();

	void Awake(){
		instance = gameObject;
	}

	public static void registBullet(WE_IBullet bullet){
		bullet.transform.parent = instance.transform;
	}

	public static void destroyBullet(WE_IBullet bullet){
		if(isRecycle(bullet.weaponType)){
			if(disablePool == null){
				disablePool = new GameObject("DisablePool");
				disablePool.transform.parent = instance.transform;
			}
			bullet.gameObject.SetActive(false);
			bullet.transform.parent = disablePool.transform;
			disableBulletList.Add(bullet);
		}else{
			GameObject.Destroy(bullet.gameObject);
		}
	}

	public static WE_IBullet recycleBullet(WeaponTypeEnum type){
		if(!isRecycle(type)) return null;
		int index = -1;
		for(int i=0;i < disableBulletList.Count; i++){
			// Entries that compare to null, such as bullets whose objects were destroyed
			// elsewhere, are skipped rather than returned.
			if(disableBulletList[i] == null) continue;
			if(disableBulletList[i].weaponType == type){
				index = i;
				break;
			}
		}
		if(index == -1) return null;

		WE_IBullet bullet = disableBulletList[index];
		bullet.gameObject.SetActive(true);
		disableBulletList[index] = null;
		disableBulletList.RemoveAt(index);
		return bullet;
	}

	/// <summary>
	/// Returns false for the A to C variants of Beam, Bomber, Cannon, Fire, Laser and Thunder, so
	/// those are destroyed and never pooled; every other type is recyclable.
	/// </summary>
	static bool isRecycle(WeaponTypeEnum weaponType){
		if(weaponType == WeaponTypeEnum.Beam_A
		   || weaponType == WeaponTypeEnum.Beam_B
		   || weaponType == WeaponTypeEnum.Beam_C
		   || weaponType == WeaponTypeEnum.Bomber_A
		   || weaponType == WeaponTypeEnum.Bomber_B
		   || weaponType == WeaponTypeEnum.Bomber_C
		   || weaponType == WeaponTypeEnum.Cannon_A
		   || weaponType == WeaponTypeEnum.Cannon_B
		   || weaponType == WeaponTypeEnum.Cannon_C
		   || weaponType == WeaponTypeEnum.Fire_A
		   || weaponType == WeaponTypeEnum.Fire_B
		   || weaponType == WeaponTypeEnum.Fire_C
		   || weaponType == WeaponTypeEnum.Laser_A
		   || weaponType == WeaponTypeEnum.Laser_B
		   || weaponType == WeaponTypeEnum.Laser_C
		   || weaponType == WeaponTypeEnum.Thunder_A
		   || weaponType == WeaponTypeEnum.Thunder_B
		   || weaponType == WeaponTypeEnum.Thunder_C){
			return false;
		}
		return true;
	}
}

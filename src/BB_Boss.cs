/*
 * Keeps a boss's weapon mounts stocked. initialize gathers each direct child that has a
 * PrefabInPrefab as a mount. Update times how long each mount has had no child, and after
 * recreateTime it spawns a random prefab from weapons there. The new weapon is initialised for the
 * enemy side, scaled in by a tween and given an HP bar, and the nest control is told to rebuild
 * its weapon list. initialize must run before the first Update, which walks the list it builds.
 */
using UnityEngine;
using System.Collections.Generic;

public class BB_Boss : MonoBehaviour {

	[SerializeField][Heading("ボス設定")]
	string _hoge1;
	[SerializeField][Label("ランダム生成武器")] WE_IWeapon[] weapons;

	List<EquipEreaData> weaponErea;
	BB_EnemyNestControl control;
	float weaponScale;
	[SerializeField][Label("生成時間")]float recreateTime = 3f;
	
	public void initialize(BB_EnemyNestControl control, float weaponScale){
		this.control = control;
		this.weaponScale = weaponScale;
		weaponErea = new List<EquipEreaData>();
		foreach(Transform child in transform){
			PrefabInPrefab p = child.GetComponent<PrefabInPrefab>();
			if(p != null){
				EquipEreaData data = new EquipEreaData();
				data.erea = p;
				weaponErea.Add(data);
			}
		}
	}

	void Update(){
		bool changed = false;
		foreach(EquipEreaData data in weaponErea){
			if(data.erea.transform.childCount == 0){
				data.deathTime += Time.deltaTime;
				// The timer only grows while the mount is empty and is zeroed on each spawn, so
				// every refill waits a full recreateTime.
				if(data.deathTime >= recreateTime){
					data.deathTime = 0;
					int r = Random.Range(0,weapons.Length);
					WE_IWeapon weapon = weapons[r];
					GameObject wObj = GameObject.Instantiate(weapon.gameObject) as GameObject;
					wObj.tag = "EnemyWeapon";
					wObj.layer = 12;
					wObj.transform.parent = data.erea.transform;
					wObj.transform.localPosition = Vector3.zero;
					wObj.transform.localRotation = Quaternion.identity;
					Vector3 ps = data.erea.transform.lossyScale;
					Vector3 cs = control.transform.localScale;
					WE_IWeapon wie = wObj.GetComponent<WE_IWeapon>();
					wie.init("EnemyWeapon",control);
					if(wie.type == WeaponTypeEnum.Aura_A
					   || wie.type == WeaponTypeEnum.Aura_B
					   || wie.type == WeaponTypeEnum.Aura_C){
						control.effectiveAuraWeapon(false);
					}
					
					wObj.transform.localScale = Vector3.zero;
					TweenScale anim = wObj.AddComponent<TweenScale>();
					anim.from = Vector3.zero;
					// Dividing by the mount's world scale cancels the parents' scaling, so the
					// world size becomes weaponScale times the control's scale; e.g. lossyScale 2,
					// weaponScale 0.5 and control scale 1 give local 0.25, world 0.5.
					anim.to = new Vector3(1/ps.x*weaponScale * cs.x, 1/ps.y*weaponScale * cs.y, 0);
					anim.duration = 0.5f;
					anim.PlayForward();
					changed = true;
					
					
					BB_WeaponHPUIs weaponHPUIObj = GameObject.FindGameObjectWithTag("WeaponHPUI").GetComponent<BB_WeaponHPUIs>();
					weaponHPUIObj.addHPBar(wie);
				}
			}
		}

		// The list is rebuilt once per frame, however many mounts were refilled.
		if(changed){
			control.setupWeaponList();
		}
	}

	class EquipEreaData{
		public PrefabInPrefab erea;
		public float deathTime;
	}
}

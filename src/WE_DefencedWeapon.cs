/*
 * Cuts damage from the listed weapon types to exDamageRate of its value. Those hits are tinted
 * exDamageColor and play the shot motion at most once per motion duration. Other types take full
 * damage and are tinted with the colour saved in Awake.
 */
using UnityEngine;

public class WE_DefencedWeapon : WE_IWeapon {

	[SerializeField][Heading("特殊防御系設定")]
	string __hoge;

	[SerializeField][Label("防御武器タイプ")]
	protected WeaponTypeEnum[] types;

	[Label("特殊ダメージ率")][SerializeField]
	protected float exDamageRate = 0.25f;

	[Label("特殊ダメージカラー")][SerializeField]
	protected Color exDamageColor = Color.blue;
	
	protected float motionInterval;
	protected Color defaultDamageColor;


	protected override void Awake() {
		base.Awake();

		defaultDamageColor = damageColor;
	}

	public override void damaged(float damage, WeaponTypeEnum bulletType) {

		if (isTargetType(bulletType)) {
			damage *= exDamageRate;

			// motionInterval counts down in Update, so repeated hits replay the motion only after
			// shotMotionScale.duration seconds have passed.
			if (motionInterval <= 0) {
				motionInterval = shotMotionScale.duration;
				playShotMotion();
			}

			damageColor = exDamageColor;

		} else {
			damageColor = defaultDamageColor;
		}

		base.damaged(damage, bulletType);
	}

	protected bool isTargetType (WeaponTypeEnum type) {
		
		foreach (WeaponTypeEnum t in types) {
			
			if (type == t) {
				return true;
			}
		}

		return false;
	}

	protected override void Update() {
		base.Update();

		if (motionInterval > 0) {motionInterval -= Time.deltaTime;}

	}

}

/*
 * Adds ear tweens to the special defence, replaying them on a hit from a listed type whenever the
 * base would replay its shot motion.
 */
using UnityEngine;

public class WE_ShieldWeapon : WE_DefencedWeapon {

	[SerializeField]
	UITweener[] earsMotion;

	public override void damaged (float damage, WeaponTypeEnum bulletType)
	{
		if (isTargetType(bulletType) && motionInterval <= 0) {
			foreach (UITweener ear in earsMotion) {
				ear.enabled = true;
				ear.ResetToBeginning();
			}
		}

		base.damaged (damage, bulletType);
	}

}

/*
 * Forces atk to 1 before each shot, then fires normally.
 */
using UnityEngine;

public class WE_ThunderWeapon_C : WE_IWeapon {
	
	protected override GameObject fire (bool effectOn, bool seOn, bool motion = true)
	{
		atk = 1f;

		base.fire(true, true);
		
		return null;
	}

}

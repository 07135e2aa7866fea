/*
 * Plays the shot motion and fires through the base after the motion's duration. It then hides the
 * rocket sprite and shows it again after 80 percent of aspd.
 */
using UnityEngine;

public class WE_RocketWeapon : WE_IWeapon {
	
	[Heading("ロケット 設定")][SerializeField]
	string __hoge1;

	[SerializeField][Label("ロケットスプライト")]
	SpriteRenderer rocketSprite;
	
	
	protected override GameObject fire (bool effectOn = true, bool seOn = true, bool motion = true)
	{
		playShotMotion();

		Invoke("_fire", shotMotionScale.duration);

		return null;

	}

	void _fire() {

		GameObject bulletObj = base.fire(true, true, false);

		if (bulletObj != null) {
			rocketSprite.enabled = false;

			Invoke("showRocket", aspd * 0.8f);
		}
	}

	void showRocket() {
		
		rocketSprite.enabled = true;
	}


}

/*
 * Runs a beam attack. fire starts a coroutine that sets stopFireTime, swaps to the attack sprite,
 * plays the motion and waits half a second, then fires one bullet and attaches a shot effect to
 * this weapon. Update restores the idle sprite, removes the effect and lets the fire timer resume
 * once the coroutine is done and the beam object is gone.
 */
using UnityEngine;
using System.Collections;

public class WE_FireWeapon : WE_IWeapon {
	
	[SerializeField][Heading("キャンディー設定")]
	string __hoge;

	[Label("通常時スプライト")][SerializeField]
	SpriteRenderer defaultSprite;

	[Label("攻撃時スプライト")][SerializeField]
	SpriteRenderer attackSprite;

	GameObject beamObj;
	GameObject effectObj;

	bool onFire;

	protected override void Awake() {
		base.Awake();
		
		defaultSprite.gameObject.SetActive(true);
		attackSprite.gameObject.SetActive(false);
	}
	
	
	protected override GameObject fire (bool effectOn = true, bool seOn = true, bool motion = true)
	{
		StartCoroutine(_fire());
		

		return null;
	}

	IEnumerator _fire() {

		onFire = true;

		stopFireTime = true;

		defaultSprite.gameObject.SetActive(false);
		attackSprite.gameObject.SetActive(true);

		playShotMotion();

		yield return new WaitForSeconds(0.5f);


		beamObj = base.fire(false, true, false);

		if (shotEffectPrefab != null) {
			
			effectObj = Instantiate(shotEffectPrefab, transform.position + transform.up * shotPosAdd, transform.rotation) as GameObject;
			
			effectObj.transform.parent = this.transform;
		}


		onFire = false;


	}

	protected override void Update() {
		base.Update();

		// onFire keeps this from running during the half-second wait, when beamObj is still null.
		if (!onFire && beamObj == null) {
			stopFireTime = false;

			defaultSprite.gameObject.SetActive(true);
			attackSprite.gameObject.SetActive(false);

			Destroy(effectObj);
		}

	}
	
	
}

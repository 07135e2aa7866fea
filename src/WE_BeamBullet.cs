/*
 * Draws a laser that grows out of its parent weapon's muzzle and lasts `irradiationTime` seconds.
 * `init` copies attack and side (tag and layer) from the parent and prepares the child `beamParts`
 * object, whose collider sits at the beam's end. Each `Update` lengthens the beam up to
 * `maxLength` and fades the line during the last `fadeOutTime` seconds. It then gets the reflected
 * path from `BB_Util.compReflectLaser`, damages reflecting barriers, moves `beamParts` to the end
 * point and redraws the `LineRenderer`. The beam is destroyed when its time runs out or its parent
 * weapon is gone or inactive.
 */
using UnityEngine;

public class WE_BeamBullet : WE_IBullet {

	[Heading("レーザー設定")]
	[SerializeField] private string __hoge;
	[Label("レーザーの長さ")][SerializeField] private float maxLength = 5.0f;
	[Label("レーザーの伸びる速度")][SerializeField] private float addLength = 0.2f;

	[Label("発射方向")]
	[SerializeField] private float	irradiationAng	= 0.0f;

	[Label("照射時間")]
	[SerializeField] private float	irradiationTime			= 3.0f;
	private float					irradiationDeltaTime	= 0.0f;

	[Label("フェードアウトタイム")]
	[SerializeField] private float fadeOutTime = 1.0f;

	private LineRenderer	liner;
	private float						length;

	private WE_IWeapon				parentWeapon;

	private GameObject beamParts;

	private float barrierHitTime = 1.0f;

	public override void init(WE_IWeapon parentWepaon)
	{
		atk		= parentWepaon.atk;
		if (parentWepaon.tag == "PlayerWeapon")
		{
			gameObject.layer = 13;
			gameObject.tag = "PlayerBullet";
		}
		else { 
			gameObject.layer = 14;
			gameObject.tag = "EnemyBullet";
		}

		parentWeapon	= parentWepaon;
		weaponType		= parentWeapon.type;

		// `Update` does nothing until `liner` is set here.
		liner = GetComponent<LineRenderer>();
		beamParts = transform.GetChild(0).gameObject;
		beamParts.tag = gameObject.tag;
		beamParts.layer = gameObject.layer;
		var bullet = beamParts.GetComponent<WE_IBullet>();
		bullet.weaponType = parentWepaon.type;
		bullet.atk = parentWepaon.atk;
		bullet.GetComponent<BoxCollider2D>().enabled = true;
		beamParts.SetActive(true);

		isbroken = false;
	}

	public void setIrradiationAngle(float angle)
	{
		irradiationAng = angle;
	}

	private void OnValidate()
	{
		// Keeps the fade no longer than the whole irradiation time.
		fadeOutTime = Mathf.Clamp(fadeOutTime, 0.0f, irradiationTime);
	}

	protected override void Update()
	{
		if (liner == null)
		{
			return;
		}

		//親武器が破壊されたらレーザーも消す
		if (parentWeapon == null || ! parentWeapon.gameObject.activeInHierarchy)
		{
			Destroy(gameObject);
			return;
		}

		irradiationDeltaTime	+= Time.deltaTime;
		if (irradiationDeltaTime > irradiationTime)
		{
			Destroy(gameObject);
			return;
		}

		if (irradiationDeltaTime > irradiationTime - fadeOutTime)
		{
			// Alpha falls linearly to 0: with time 3 and fade 1, at 2.5 seconds a = 1 - 0.5/1 =
			// 0.5.
			float a = 1.0f - (irradiationDeltaTime - (irradiationTime - fadeOutTime)) / fadeOutTime;
			Color c = Color.white;
			c.a = a;
			liner.SetColors(c, c);
		}

		Vector3 startPos = parentWeapon.transform.position + (parentWeapon.transform.up * parentWeapon.shotPosAdd);

		// Grows by `addLength` per frame, not per second: the defaults reach 5 after 25 frames.
		length = Mathf.Clamp(length + addLength, 0.0f, maxLength);

		var dir = Quaternion.Euler(0.0f, 0.0f, irradiationAng) * parentWeapon.transform.up;
		var result = BB_Util.compReflectLaser.compLaserFirstTargetThrough(startPos, dir, length, 10, tag);

		if (result.hitEnd)
		{
			beamParts.SetActive(false);

			// With no reflecting weapon the end part keeps the beam's own side; after a reflection
			// off a weapon it takes that weapon's side's bullet tag and layer.
			if (result.lastRefrectWeapon == null)
			{
				beamParts.tag = gameObject.tag;
				beamParts.layer = gameObject.layer;
			}
			else if (result.lastRefrectWeapon.tag == "PlayerWeapon")
			{
				beamParts.tag = "PlayerBullet";
				beamParts.layer = 13;
			}
			else
			{
				beamParts.tag = "EnemyBullet";
				beamParts.layer = 14;
			}

			beamParts.transform.position = result.reflectPoint[result.reflectPoint.Count - 1];
			beamParts.SetActive(true);
		}
		else
		{
			beamParts.SetActive(false);
		}


		// Each reflecting barrier takes `atk` every frame. For player barriers, `barrierHitTime`
		// counts down frame time, and each time it runs out the Barrier challenge counts once and
		// the timer resets to 1 second.
		foreach (var weapon in result.refrectBarriers)
		{
			weapon.damaged(atk, weaponType);

			if (weapon.tag == "PlayerWeapon")
			{
				if (barrierHitTime > 0.0f)
				{
					barrierHitTime -= Time.deltaTime;
				}
				else
				{
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Barrier);
					barrierHitTime = 1.0f;
				}
			}
		}

		// The line has one vertex per path point, including the bounce points.
		liner.SetVertexCount(result.reflectPoint.Count);
		for (int i = 0; i < result.reflectPoint.Count; i++)
		{
			liner.SetPosition(i, result.reflectPoint[i]);
		}
	}
}

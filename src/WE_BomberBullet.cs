/*
 * A homing bullet that bursts into a row of explosion parts. `init` triples its contact attack and
 * keeps the original value for the parts. `onHitObject` zeroes direct damage on weapon or nest
 * hits and records the row direction. `broken` then spawns `bomNum` parts spaced `bomDistance`
 * apart along that direction, the centre ones going off first.
 */
using UnityEngine;

public class WE_BomberBullet : WE_HomingBulletBase {

	[Heading("爆発 設定")]
	[SerializeField] private string	___hoge;
	[SerializeField][Label("爆発パーツプレハブ")]	private WE_CannonBulletParts	bomberPartsPrefab;

	[SerializeField][Label("爆発数")]				private int 					bomNum				= 5;
	[Label("爆発距離")]
	[SerializeField] private float bomDistance = 0.5f;
	[Label("爆発ディレイ")]
	[SerializeField] private float bomDelay = 0.1f;


	private float					originalATK;

	private Vector3					bomNormal;

	public override void init(WE_IWeapon parentWepaon)
	{
		base.init(parentWepaon);

		originalATK = atk;
		atk			*= 3.0f;
	}
	
	protected override void onHitObject(Collider2D col)
	{
		if(col == null){return;}
		if(col.gameObject == null){return;}
		if (!col.gameObject.activeSelf){return;}

		string tag = col.gameObject.tag;

		if (tag == "PlayerWeapon" || tag == "EnemyWeapon")
		{
			// 武器にぶつかった場合は武器の向いている方向が弾の中心になる
			bomNormal = col.gameObject.transform.right;
			// Shield hits shrink the burst to a single part, and a player shield counts toward the
			// Shield challenge.
			var weapon = col.GetComponent<WE_IWeapon>();

			if (weapon.type == WeaponTypeEnum.Shield_A
					|| weapon.type == WeaponTypeEnum.Shield_B
					|| weapon.type == WeaponTypeEnum.Shield_C)
			{
				bomNum = 1;

				if (weapon.tag == "PlayerWeapon")
				{
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Shield);
				}
			}

			atk = 0.0f;
		}
		else if (tag == "PlayerNest" || tag == "EnemyNest")
		{
			// ネストにぶつかった場合はネストからの垂線が中心になる
			//銃が重なっていると正しい値が出ないのだ
			var hits = Physics2D.LinecastAll(transform.position, col.gameObject.transform.position);
			foreach (var h in hits)
			{
				if (h.collider.gameObject == col.gameObject)
				{
					bomNormal = h.normal;
					// The hit normal is turned 90 degrees so the row of explosions runs along the
					// nest's surface.
					bomNormal = Quaternion.Euler(0.0f, 0.0f, 90.0f) * bomNormal;
					break;
				}
			}

			atk = 0.0f;
		}

		base.onHitObject(col);
	}

	public override void broken(bool onEffect = true)
	{
		// A bullet whose own HP is gone uses the base `broken` path instead of exploding;
		// `onEffect` false only removes it.
		if (hp <= 0.0f)
		{
			base.broken(true);
			return;
		}

		if (!onEffect)
		{
			Destroy(gameObject);
			return;
		}

		for (int i = 0; i < bomNum; i++)
		{
			var go = Instantiate(bomberPartsPrefab.gameObject) as GameObject;
			go.transform.parent		= transform.parent;
			// The row is centred on the bullet: with `bomNum` 5 the offsets are -2, -1, 0, 1 and 2
			// times `bomDistance`. With `bomDelay` 0.1 the delays are 0.2, 0.1, 0, 0.1 and 0.2
			// seconds.
			go.transform.position	= transform.position + bomNormal * (i - (bomNum - 1) * 0.5f) * bomDistance;

			var bomber = go.GetComponent<WE_CannonBulletParts>();

			bomber.weaponType		= weaponType;
			bomber.atk				= originalATK;
			bomber.tag = tag;
			bomber.gameObject.layer = gameObject.layer;

			bomber.bomb(bomDelay * Mathf.Abs(i - (bomNum-1) * 0.5f));
		}

		Destroy(gameObject);
	}
}

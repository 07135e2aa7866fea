/*
 * Base behaviour for a weapon mounted on a nest. init works out its stats, and Update ticks the
 * freeze timer, the fire timer and the hit flash. damaged lowers hp until broken removes the
 * weapon. Subclasses override fire, damaged or Update, and set stopFireTime to pause the timer
 * while their own attack runs. Each stat is a base value scaled by item, nest and aura rates,
 * recombined by the setup methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class WE_IWeapon : MonoBehaviour {
	
	/// <summary>
	/// The nest that owns this weapon; it is told when the weapon breaks and when the weapon's
	/// collider touches a nest.
	/// </summary>
	public BB_INestControl control;
	
	protected BattleManager battleManager;
	
	#region インスペクタ表示

	[SerializeField][Heading("武器設定")]
	string _hoge;

	[Label("武器タイプ")]
	public WeaponTypeEnum type;
	[SerializeField][Label("弾プレハブ")]
	protected GameObject bulletPrefab;
	[Label("発射位置補正")]
	public float shotPosAdd;
	
	[SerializeField][Heading("攻撃性能表示")]
	string _hoge2;
	
	[Label("ATK")]
	public float atk = 1;
	[Label("HP")]
	public float hp = 10;
	[Label("MaxHP")]
	public float maxhp = 10;
	[Label("ASPD")]
	public float aspd = 0.2f;
	[Label("FirstAtk")]
	public float firstAtkTime = 1f;
	

	[Heading("基本性能表示")]
	[SerializeField]
	string _hoge4;

	[Label("ATK")]
	public float base_atk = 1;
	[Label("HP")]
	public float base_hp = 10;
	[Label("ASPD")]
	public float base_aspd = 0.2f;
	[Label("FirstAtk")]
	public float base_firstAtkTime = 1f;


	[SerializeField][Heading("性能上昇値表示(巣のステータス+アイテム)")]
	string _hoge5;
	
	[Label("ATK%")]
	public float atk_rate = 1;
	[Label("HP%")]
	public float hp_rate = 1;
	[Label("ASPD%")]
	public float aspd_rate = 1;
	[Label("FirstAtk%")]
	public float firstAtkTime_rate = 1f;
	

	[Heading("オーラによる性能上昇値表示")]
	[SerializeField]
	string _hoge6;

	[SerializeField]	public int aura_atk_count;
	[SerializeField]	public int aura_hp_count;
	[SerializeField]	public int aura_aspd_count;

	[Label("ATK%")]
	public float aura_atk_rate = 1;
	[Label("HP%")]
	public float aura_hp_rate = 1;
	[Label("ASPD%")]
	public float aura_aspd_rate = 1;
	[Label("FirstAtk%")]
	public float aura_firstAtkTime_rate = 1f;

	[SerializeField][Heading("エフェクト設定")]
	string _hoge3;

	[Label("破壊時 エフェクト")][SerializeField]
	protected GameObject breakEffectPrefab;

	[Label("ショット エフェクト")][SerializeField]
	protected GameObject shotEffectPrefab;

	[Label("ショット SE")][SerializeField]
	protected SE_TAG shotSE;

	[SerializeField][Heading("攻撃モーション")]
	string _hoge9;

	[Label("攻撃モーションTween")][SerializeField]
	protected UITweener shotMotionScale;

	/// <summary>
	/// Seconds since the last shot, or since the battle started for the first shot; it is reset to
	/// zero after each shot.
	/// </summary>
	float fireDeltaTime;

	/// <summary>
	/// False until the first shot, which waits firstAtkTime; every later shot waits aspd.
	/// </summary>
	bool endFirstAtk;

	/// <summary>
	/// While true, Update stops advancing the fire timer; subclasses set it while an attack with
	/// several steps runs.
	/// </summary>
	protected bool stopFireTime;
	
	[SerializeField][Heading("フリーズ")]
	string _hoge7;

	[Label("フリーズ時間")]
	public float freezeTime;
	[HideInInspector] public GameObject freezeEffect;

	Color freezeColor = new Color(1, 1, 0);


	[SerializeField][Heading("被ダメージ演出")]
	string _hoge8;

	/// <summary>
	/// Every SpriteRenderer on this object and its descendants, collected by init and tinted each
	/// Update.
	/// </summary>
	List<SpriteRenderer> childSprite;

	float damageDeltaTime;

	[Label("被ダメージカラー")][SerializeField]
	protected Color damageColor = Color.red;

	[Label("被ダメージ演出時間")][SerializeField]
	float damageTime = 0.3f;

	bool onDamage;


	#endregion

	/// <summary>
	/// Must run before the first Update, which loops over childSprite. A type of None logs an error
	/// and returns with nothing set up.
	/// </summary>
	public virtual void init (string weaponTag, BB_INestControl ctrl) {
		
		if (type == WeaponTypeEnum.None) {
			Debug.LogError("IWeapon not set WeaponType");
			return;
		}

		control = ctrl;


		
		
		// Player rates start from the item rate if that item is used, else 1. ATK and HP then add
		// the nest rate minus 1, so an item rate of 1.2 and a nest rate of 1.1 give 1.3. ASPD and
		// FirstAtk are multiplied by the nest's aspdRate instead.
		if (weaponTag == "PlayerWeapon") {
			
			gameObject.layer = 11;
			gameObject.tag = "PlayerWeapon";
			
			EquipWeaponData equipData = Singleton<WeaponDataManager>.Instance.getEquipWeaponData(type);
			
			NestStatusData nestData = Singleton<PlayerDataManager>.Instance.getNestStatus();
			
			ItemStatusUPData itemData = Singleton<ItemManager>.Instance.getUsedItemData();

			
			base_atk = equipData.atk;
			base_hp = equipData.hp;
			base_aspd = equipData.aspd;
			base_firstAtkTime = equipData.firstAtkTime;
			
			atk_rate = (itemData.usedATKUP) ? itemData.WeaponATK_rate: 1;
			atk_rate += nestData.weaponATKRate - 1;

			hp_rate = (itemData.usedHPUP) ? itemData.WeaponHP_rate: 1;
			hp_rate += nestData.weaponHPRate - 1;

			aspd_rate = (itemData.usedASPDUP) ? itemData.ASPD_rate: 1;
			aspd_rate *= nestData.aspdRate;

			firstAtkTime_rate = (itemData.usedASPDUP) ? itemData.FirstAtk_rate: 1;
			firstAtkTime_rate *= nestData.aspdRate;


		} else {
			
			gameObject.layer = 12;
			gameObject.tag = "EnemyWeapon";
			
			//武器本体のポイント情報取得
			BB_EnemyWeaponData ewData = transform.parent.parent.GetComponent<BB_EnemyWeaponData>();
			//武器データ取得
			BaseWeaponData baseData = Singleton<WeaponDataManager>.Instance.getBaseWeaponData(type);


			// Enemy stats interpolate linearly by point rank: point 1 gives minATK and point
			// RANK_MAX gives maxATK, and HP works the same way.
			base_atk = baseData.minATK + (baseData.maxATK - baseData.minATK)
				* (float)(ewData.atk_point - 1 )/ (float)(Constants.Setting.RANK_MAX - 1 );

			base_hp = baseData.minHP + (baseData.maxHP - baseData.minHP)
				* (float)(ewData.hp_point - 1)/ (float)(Constants.Setting.RANK_MAX - 1);

			// ASPD runs the other way: point 1 gives lateAspd and point RANK_MAX gives fastAspd.
			base_aspd = baseData.fastAspd + (baseData.lateAspd - baseData.fastAspd)
				* (1 - (float)(ewData.aspd_point - 1)/(float)(Constants.Setting.RANK_MAX - 1));

			base_firstAtkTime = baseData.firstAtkTime;
			
			BB_EnemyNestControl eneNest = ctrl.GetComponent<BB_EnemyNestControl>();
			
			atk_rate = eneNest.weaponATKRate;
			hp_rate = eneNest.weaponHPRate;
			aspd_rate = eneNest.weaponASPDRate;
			firstAtkTime_rate = eneNest.weaponFirstATKRate;
			
		}
		// Stats are combined only after every base value and rate is set; setupMaxHP(true) also
		// fills hp to the new maximum.
		setupATK();
		setupMaxHP(true);
		setupASPD();
		setupFirstAtk();
		
		childSprite = new List<SpriteRenderer>();
		findChildSprites(transform, childSprite);

	}

	void findChildSprites (Transform obj, List<SpriteRenderer> list) {

		SpriteRenderer r = obj.GetComponent<SpriteRenderer>();
		if (r != null) list.Add(r);

		foreach (Transform t in obj) {
			findChildSprites(t, list);
		}		
	}
	
	protected virtual GameObject fire (bool effectOn = true, bool seOn = true,  bool motion = true) {
		
		
		
		// Returns null and spawns nothing outside the battle or when atk or aspd is zero.
		if (!battleManager.battleStart || battleManager.battleEnd) {return null;}
		if (atk == 0 || aspd == 0) {return null;}

		if (motion) {
			playShotMotion();
		}
		
		Vector3 pos = transform.position + transform.up * shotPosAdd;
		float deg = transform.rotation.eulerAngles.z +90;

		Quaternion rot = Quaternion.Euler(0,0, deg);
		
		// A pooled bullet of this type is reused when one is available, otherwise one is created
		// from bulletPrefab; either way it is registered before it is placed.
		WE_IBullet bullet = BB_BulletPoolManager.recycleBullet(type);
		
		if (bullet == null) {
			GameObject bullObj = Instantiate(bulletPrefab) as GameObject;
			bullet = bullObj.GetComponent<WE_IBullet>();
		}
		
		BB_BulletPoolManager.registBullet(bullet);
		
		bullet.transform.position = pos;
		bullet.transform.rotation = rot;
		
		bullet.init(this);

		createEffect(effectOn, pos, transform.rotation);

		if (seOn && shotSE != SE_TAG.NONE) {
			
			Singleton<AudioManager>.Instance.playSE(shotSE);
		}

		return bullet.gameObject;
		
	}

	/// <summary>
	/// Ignored outside the battle, once hp is at or below zero, or for damage of zero or less, so a
	/// weapon that has already broken is never counted again.
	/// </summary>
	public virtual void damaged (float damage, WeaponTypeEnum bulletType) {
		
		if (!battleManager.battleStart || battleManager.battleEnd) {return;}
		
		if (hp <= 0) {return;}
		if (damage <= 0) {return;}

		//被弾演出開始
		onDamage = true;
		// Restarting the timer stretches the flash to damageTime after the most recent hit.
		damageDeltaTime = 0;

		hp -= damage;
		
		if (hp <= 0) {
			
			// broken runs before the challenge count; Unity's Destroy takes effect at the end of
			// the frame, so the code below still runs.
			broken();

			// Only kills of enemy weapons count toward challenges, grouped by the family of the
			// bullet's weapon type; any other type counts nothing.
			if (tag == "EnemyWeapon") {
				
				switch (bulletType){
					
				case WeaponTypeEnum.Beam_A:
				case WeaponTypeEnum.Beam_B:
				case WeaponTypeEnum.Beam_C:
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Beam);
					break;
					
				case WeaponTypeEnum.Bomber_A:
				case WeaponTypeEnum.Bomber_B:
				case WeaponTypeEnum.Bomber_C:
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Bomber);
					break;
					
				case WeaponTypeEnum.Cannon_A:
				case WeaponTypeEnum.Cannon_B:
				case WeaponTypeEnum.Cannon_C:
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Cannon);
					break;
					
				case WeaponTypeEnum.Fire_A:
				case WeaponTypeEnum.Fire_B:
				case WeaponTypeEnum.Fire_C:
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Fire);
					break;
					
				case WeaponTypeEnum.MachineGun_A:
				case WeaponTypeEnum.MachineGun_B:
				case WeaponTypeEnum.MachineGun_C:
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.MachineGun);
					break;
					
				case WeaponTypeEnum.Missile_A:
				case WeaponTypeEnum.Missile_B:
				case WeaponTypeEnum.Missile_C:
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Missile);
					break;
					
				case WeaponTypeEnum.Rocket_A:
				case WeaponTypeEnum.Rocket_B:
				case WeaponTypeEnum.Rocket_C:
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Rocket);
					break;
					
				case WeaponTypeEnum.Splash_A:
				case WeaponTypeEnum.Splash_B:
				case WeaponTypeEnum.Splash_C:
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Splash);
					break;
					
				case WeaponTypeEnum.Vulcan_A:
				case WeaponTypeEnum.Vulcan_B:
				case WeaponTypeEnum.Vulcan_C:
					Singleton<ChallengeManager>.Instance.countUp(ChallengeIDEnum.Vulcan);
					break;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Tells the nest first, then places the break effect under the grandparent so it is not
	/// destroyed along with this object.
	/// </summary>
	protected virtual void broken () {
		
		if (!battleManager.battleStart || battleManager.battleEnd) {return;}
		
		control.weaponisBroken();
		
		if (breakEffectPrefab != null) {

			GameObject go = Instantiate(breakEffectPrefab, transform.position, Quaternion.identity) as GameObject;
			
			go.transform.parent = transform.parent.parent;
		}
		
		Destroy(gameObject);
		
	}
	
	/// <summary>
	/// Reuses a pooled particle found by the prefab's name, or instantiates a new one; it is
	/// parented to this weapon's parent, not to the weapon itself.
	/// </summary>
	protected void createEffect (bool effectOn, Vector3 pos, Quaternion rot) {
		
		if (effectOn && shotEffectPrefab != null) {

			GameObject go = null;

			BB_ParticleRecycle particle = BB_ParticlePoolManager.recycleParticle(shotEffectPrefab.name);
			
			if (particle != null) {
				go = particle.gameObject;
				
			} else {
				go = Instantiate(shotEffectPrefab) as GameObject;
			}
			
			go.transform.position = pos;
			go.transform.rotation = rot;
			
			go.transform.parent = transform.parent;
			
		}
	}

	/// <summary>
	/// Enabling and rewinding the tween replays it from its start, even if it was already playing.
	/// </summary>
	protected void playShotMotion () {
		if (shotMotionScale != null) {
			
			shotMotionScale.enabled = true;
			shotMotionScale.ResetToBeginning();
		}
	}

	public void setupATK () {
		// Item and aura rates add: atk_rate 1.3 and aura_atk_rate 1.2 give base_atk times 1.5, not
		// 1.56.
		atk = base_atk * (atk_rate + aura_atk_rate - 1);
	}
	/// <summary>
	/// With resetHP false, hp keeps its value but is cut down to the new maximum, so a lower
	/// maximum lowers hp but a higher one never raises it.
	/// </summary>
	public void setupMaxHP (bool resetHP) {
		maxhp = base_hp * (hp_rate + aura_hp_rate - 1);
		
		if (resetHP) {
			hp = maxhp;
		} else {
			if (hp > maxhp) {
				hp = maxhp;
			}
		}

	}
	public void setupASPD () {
		// Speed rates multiply, unlike ATK and HP: rates of 0.8 and 0.9 give 0.72 times the base
		// interval.
		aspd = base_aspd * aspd_rate * aura_aspd_rate;
	}
	public void setupFirstAtk () {
		firstAtkTime = base_firstAtkTime * firstAtkTime_rate * aura_firstAtkTime_rate;
	}

	/// <summary>
	/// Update, fire, damaged and broken all read battleManager, so the scene needs an object tagged
	/// BattleManager that carries one.
	/// </summary>
	protected virtual void Awake () {
		
		GameObject go = GameObject.FindGameObjectWithTag("BattleManager");
		
		if (go != null) {
			battleManager = go.GetComponent<BattleManager>();
		}
	}
	
	protected virtual void Update () {

		// This frame's colour for every child sprite: white by default, freezeColor while frozen,
		// or damageColor during a hit flash, which overrides freeze.
		Color c = Color.white;
		
		if (freezeTime > 0) {
			freezeTime -= Time.deltaTime;

			c = freezeColor;

		} else {
			if (freezeEffect != null) {
				Destroy(freezeEffect.gameObject);
			}
		}

		if (battleManager.battleStart && !battleManager.battleEnd) {
			if (aspd > 0) {
				if (freezeTime <= 0) {

					// While the weapon is stopped or frozen, the timer neither advances nor
					// resets, so counting resumes from the elapsed time.
					if (!stopFireTime) {

						fireDeltaTime += Time.deltaTime;
						
						if (!endFirstAtk) {
							// With firstAtkTime 1 and aspd 0.2, the first shot comes about 1
							// second into the battle and then one every 0.2 seconds, checked once
							// per frame.
							if (fireDeltaTime >= firstAtkTime) {
								fire(true, true);
								fireDeltaTime = 0;
								endFirstAtk = true;
							}
						} else {
							if (fireDeltaTime >= aspd) {
								fire(true, true);
								fireDeltaTime = 0;
							}
						}
					}
				}
			}
		}


		if (onDamage) {
			c = damageColor;
			damageDeltaTime += Time.deltaTime;

			if (damageDeltaTime > damageTime) {
				damageDeltaTime = 0;
				onDamage = false;
			}


		}

		foreach (SpriteRenderer s in childSprite) {
			s.color = c;
		}

	}


	void OnGUI () {

	}
	

	/// <summary>
	/// Only contact between nests is handled here: when this weapon touches a nest that has a
	/// BB_NestDamageSender, the owning control is told which nest was hit.
	/// </summary>
	protected virtual void OnTriggerEnter2D (Collider2D col) {
		
		if (control == null) {return;}
		if (col == null) {return;}
		if (col.gameObject == null) {return;}
		if (!col.gameObject.activeSelf) { return;}

		if (col.tag == "EnemyNest" || col.tag == "PlayerNest") {
			
			BB_NestDamageSender nestDamage = col.gameObject.GetComponent<BB_NestDamageSender>();
			
			if (nestDamage != null) {
				
				control.hitNestToNest(nestDamage.control);
			}
		}
		
		
	}
}

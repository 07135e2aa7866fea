// The battle's prefabs as the Unity project holds them (blank art): a weapon prefab for every type that
// WeaponPrefabs lists, each with the WE_* class that handles its family and the bullet, part and
// effect prefabs and settings that class reads; the player's nests, the Double and Triple ones as two
// and three nests; and every enemy nest that the stage data names, built by one loop over that data.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using static HostTools;

public static partial class GameHost
{
	// The families whose shots fly off; the field's edges (BB_EreaChecker) put away those that miss.
	public static readonly string[] FlyingShots = { "MachineGun", "Missile", "Vulcan", "Thunder", "Rocket", "Cannon", "Candy", "Splash", "Bomber" };

	// The shot sound of each family that has one.
	static readonly Dictionary<string, SE_TAG> ShotSounds = new Dictionary<string, SE_TAG> {
		{ "MachineGun", SE_TAG.MACHINEGUN_SHOT }, { "Vulcan", SE_TAG.VULCAN_SHOT }, { "Missile", SE_TAG.MISSILE_SHOT },
		{ "Rocket", SE_TAG.ROCKET_SHOT }, { "Laser", SE_TAG.LASER_SHOT }, { "Beam", SE_TAG.BEAM_SHOT },
		{ "Fire", SE_TAG.FIRE_SHOT }, { "Splash", SE_TAG.SPLASH_SHOT }, { "Thunder", SE_TAG.THUNDER_SHOT },
		{ "Cannon", SE_TAG.BOMBER_CANNON_BLAST }, { "Bomber", SE_TAG.BOMBER_CANNON_BLAST } };

	static Dictionary<string, GameObject> bullets;

	// A weapon type's family: its name before _A, _B or _C.
	public static string Family(WeaponTypeEnum type)
	{
		string name = type.ToString();
		return name.Substring(0, name.IndexOf('_'));
	}

	// The player's nest of each type and size: 2 + size slots (the equip count), slot 0 on top. A
	// Double or Triple nest is two or three nests that share the slots in turn. A single nest's body
	// covers the weapons' bases, so shots from the front hit the nest first.
	static void RegisterPlayerNests()
	{
		NestDataManager nests = Resources.Load<NestDataManager>(ResourceFileName.Prefab_Resources.Prefabs_Common_NestDataManager);
		foreach (string type in new[] { "circle", "triangle", "square", "double", "triple" })
			for (int size = 1; size <= Constants.Setting.STATUS_MAX; size++)
			{
				NestPrefabs prefabs = Get<NestPrefabsData>(nests, type + "Nest").spritePrefab[size - 1];
				int count = type == "double" ? 2 : type == "triple" ? 3 : 1, slots = 2 + size;
				Array.Resize(ref prefabs.nestPrefabs, count);
				for (int i = 0; i < count; i++)
				{
					if (i > 0) prefabs.nestPrefabs[i] = Placeholder<BB_NestDamageSender>(type + "Nest" + size + "_" + (i + 1));
					GameObject nest = prefabs.nestPrefabs[i].gameObject;
					NestBody(nest, count == 1 ? 1.6f : 1.2f);
					int own = (slots - i + count - 1) / count;
					for (int no = i; no < slots; no += count)
						Slot(nest, no / count * 360f / own).AddComponent<BB_EquipEreaNo>().no = no;
				}
			}
	}

	// Every weapon prefab of WeaponPrefabs, after their bullets.
	static void RegisterWeapons()
	{
		bullets = Bullets();
		foreach (FieldInfo f in typeof(WeaponPrefabs.sprite).GetFields())
		{
			WeaponTypeEnum type = Enum.Parse<WeaponTypeEnum>(f.Name);
			Weapon(WeaponPrefab(type), type);
		}
	}

	// The weapon prefab (a blank placeholder until RegisterWeapons fills it) that WeaponPrefabs holds for type.
	static GameObject WeaponPrefab(WeaponTypeEnum type)
	{
		WeaponPrefabs weapons = Resources.Load<WeaponPrefabs>(ResourceFileName.Prefab_Resources.Prefabs_Common_WeaponDataManager);
		return (GameObject)typeof(WeaponPrefabs.sprite).GetField(type.ToString()).GetValue(Get<WeaponPrefabs.sprite>(weapons, "weapon_sprites"));
	}

	// A stage's enemy nests (RegisterStageAssets reads the stage data): each a nest that turns with
	// BB_EnemyStatusData's defaults and holds the stage's drop weapon on its slot facing down; a boss
	// grows a new one there (BB_Boss). Stage 1's nest is the weak one a new player meets first: one
	// machine gun that breaks at one shot and fires first after 10 seconds, on a nest that breaks at
	// one shot and turns slowly.
	static void EnemyNests(JsonElement data)
	{
		WeaponTypeEnum drop = Enum.Parse<WeaponTypeEnum>(data.GetProperty("dropWeapon").GetString());
		bool boss = data.GetProperty("boss").GetBoolean();
		foreach (JsonElement path in data.GetProperty("enemyPrefabs").EnumerateArray())
			Prefab(path.GetString(), enemy => {
				BB_EnemyStatusData status = enemy.AddComponent<BB_EnemyStatusData>();
				enemy.AddComponent<BB_EnemyWeaponData>();
				enemy.AddComponent<BB_NestDamageSender>();
				NestBody(enemy, 0.6f);
				GameObject slot = Slot(enemy, 180f);
				WeaponTypeEnum type = drop;
				if (enemy.name == "Stage01_1")
				{
					type = WeaponTypeEnum.MachineGun_A;
					status.HP = 10;
					status.rollSpeed = 0.1f;
					status.weaponHPRate = 0.05f;
					status.weaponFirstATKRate = 10f;
				}
				Weapon(Child(slot, type.ToString()), type);
				if (!boss) return;
				slot.AddComponent<PrefabInPrefab>();
				Set(enemy.AddComponent<BB_Boss>(), "weapons", new[] { WeaponPrefab(type).GetComponent<WE_IWeapon>() });
			});
	}

	// The weapon of type on go (a weapon prefab's root, or the child of an enemy nest's slot): its
	// sprite and collider, the class of its family with the parts it reads, its attack motion, bullet
	// and shot sound. Barrier, Parasol and Heal never fire and are plain WE_IWeapons (beam and fire
	// shots reflect off Barrier by its type; candy and splash shots find Parasol by its type), as are
	// MachineGun, Cannon, Splash and Bomber, whose bullets carry their ways; Missile turns to aim
	// (WE_LockonWeapon) and Laser shoots down missiles and rockets (WE_ShieldLaserWeapon).
	static void Weapon(GameObject go, WeaponTypeEnum type)
	{
		string family = Family(type);
		go.transform.localPosition = Vector3.zero;
		go.AddComponent<SpriteRenderer>();
		WE_IWeapon weapon;
		switch (family)
		{
			case "Vulcan": weapon = go.AddComponent<WE_VulcanWeapon>(); break;
			case "Missile": weapon = Set(go.AddComponent<WE_LockonWeapon>(), "rollingSprite", Child<SpriteRenderer>(go, "Turret")); break;
			case "Laser": weapon = go.AddComponent<WE_ShieldLaserWeapon>(); break;
			case "Beam": weapon = go.AddComponent<WE_BeamWeapon>(); break;
			case "Thunder": weapon = Set(go.AddComponent<WE_ThunderWeapon>(), "thunderWaitBulletPrefab", bullets["ThunderWait"]); break;
			case "Rocket": weapon = Set(go.AddComponent<WE_RocketWeapon>(), "rocketSprite", Child<SpriteRenderer>(go, "Rocket")); break;
			case "Candy": weapon = go.AddComponent<WE_CandyWeapon>(); break;
			case "Aura": weapon = go.AddComponent<WE_AuraWeapon>(); break;
			case "Shield":
				// It stands against bombs (the bomber and cannon shots cut their blast to one at a shield),
				// its ears twitching.
				weapon = Set(go.AddComponent<WE_ShieldWeapon>(), "earsMotion", new UITweener[] { Tween<TweenScale>(Child(go, "Ears"), 0.3f) });
				Set(weapon, "types", new[] { WeaponTypeEnum.Bomber_A, WeaponTypeEnum.Bomber_B, WeaponTypeEnum.Bomber_C,
					WeaponTypeEnum.Cannon_A, WeaponTypeEnum.Cannon_B, WeaponTypeEnum.Cannon_C });
				break;
			case "Spike":
				// A round collider at rest, a longer one while tackling.
				weapon = go.AddComponent<WE_SpikeWeapon>();
				Set(weapon, "spikeRender", Child<SpriteRenderer>(go, "Spike"));
				Set(weapon, "brokenSpikeRender", Child<SpriteRenderer>(go, "BrokenSpike"));
				CircleCollider2D round = go.AddComponent<CircleCollider2D>();
				EngineHost.SetCircleRadius(round, 0.3f);
				Set(weapon, "defaultCol", round);
				Set(weapon, "tackleCol", go.AddComponent<PolygonCollider2D>());
				break;
			case "Fire":
				weapon = go.AddComponent<WE_FireWeapon>();
				Set(weapon, "defaultSprite", Child<SpriteRenderer>(go, "Default"));
				Set(weapon, "attackSprite", Child<SpriteRenderer>(go, "Attack"));
				break;
			default: weapon = go.AddComponent<WE_IWeapon>(); break;
		}
		if (family != "Spike") go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		weapon.type = type;
		weapon.shotPosAdd = 0.3f;
		Set(weapon, "shotMotionScale", Tween<TweenScale>(Child(go, "Motion"), 0.3f));
		if (bullets.TryGetValue(family, out GameObject bullet)) Set(weapon, "bulletPrefab", bullet);
		if (ShotSounds.TryGetValue(family, out SE_TAG se)) Set(weapon, "shotSE", se);
	}

	// The bullet prefabs by family (and Thunder's shot that waits at the muzzle). Flying shots move at 6
	// a second; beam and fire shots are lines with a hit part at their end that stays (UnBreak).
	static Dictionary<string, GameObject> Bullets()
	{
		var all = new Dictionary<string, GameObject>();
		// A blast part of cannon and bomber shots, with its blast effect that goes back to the pool.
		WE_CannonBulletParts blast = Placeholder<WE_CannonBulletParts>("Battle/BlastPart", part => {
			part.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			Set(part, "hitEffectPrefab", Placeholder<BB_ParticleRecycle>("Battle/Blast").gameObject);
		});
		all["MachineGun"] = Shot<WE_IBullet>("MachineGun", null);
		all["Vulcan"] = Shot<WE_IBullet>("Vulcan", null);
		all["Missile"] = Shot<WE_HomingBulletBase>("Missile", null);
		all["Candy"] = Shot<WE_CandyBullet>("Candy", b => Set(b, "randomSprites", new[] { new Sprite() }));
		all["Rocket"] = Shot<WE_RocketBullet>("Rocket", b => Child<SpriteRenderer>(b.gameObject, "Rocket"));
		all["Bomber"] = Shot<WE_BomberBullet>("Bomber", b => Set(b, "bomberPartsPrefab", blast));
		all["Cannon"] = Shot<WE_CannonBullet>("Cannon", b => {
			Set(b, "bomberPartsPrefab", blast);
			Set(b, "bombSprite", Child<SpriteRenderer>(b.gameObject, "Bomb"));
			Set(b, "fireSprite", Child<SpriteRenderer>(b.gameObject, "Fuse"));
		});
		all["Thunder"] = Shot<WE_ThunderBullet>("Thunder", b => Spinning(b, b.gameObject));
		all["ThunderWait"] = Placeholder<WE_ThunderWaitBullet>("Battle/ThunderWaitBullet", b => {
			Spinning(b, b.gameObject);
			b.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		}).gameObject;
		// A splash shot carries three parts that each hit once.
		all["Splash"] = Shot<WE_SplashBullet>("Splash", b => {
			for (int i = 0; i < 3; i++)
			{
				GameObject part = Child(b.gameObject, "Part" + i);
				part.transform.localPosition = new Vector3((i - 1) * 0.2f, 0f, 0f);
				part.AddComponent<SpriteRenderer>();
				part.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
				part.AddComponent<WE_SplashBulletParts>();
			}
		});
		all["Laser"] = Placeholder("Battle/LaserLine", go => go.AddComponent<LineRenderer>());
		all["Beam"] = Placeholder<WE_BeamBullet>("Battle/BeamBullet", b => LineHit(b.gameObject)).gameObject;
		all["Fire"] = Placeholder<WE_FireBullet>("Battle/FireBullet", b => {
			LineHit(b.gameObject);
			Set(b, "firePartsPrefab", Placeholder<WE_IBullet>("Battle/FireLine", line => line.gameObject.AddComponent<LineRenderer>()));
		}).gameObject;
		return all;
	}

	// A flying shot: sprite, body and collider, then the class T; fill adds what T reads.
	static GameObject Shot<T>(string family, Action<T> fill) where T : WE_IBullet
	{
		return Placeholder("Battle/" + family + "Bullet", go => {
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<Rigidbody2D>();
			if (family != "Splash") go.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
			T bullet = go.AddComponent<T>();
			bullet.moveSpeed = 6f;
			if (fill != null) fill(bullet);
		});
	}

	// The turning, blinking picture of a thunder shot.
	static void Spinning(WE_IBullet shot, GameObject go)
	{
		GameObject root = Child(go, "SpriteRoot");
		Set(shot, "spriteRoot", root);
		Set(shot, "sprites", new[] { Child<SpriteRenderer>(root, "Sprite") });
	}

	// A line shot (beam, fire): its hit part, the first child.
	static void LineHit(GameObject go)
	{
		go.AddComponent<LineRenderer>();
		GameObject hit = Child(go, "Hit");
		hit.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
		hit.AddComponent<WE_IBullet>().bulletType = BulletTypeEnum.UnBreak;
	}
}

/*
 * Builds two lookup tables keyed by WeaponTypeEnum: one of UISprite references and one of
 * GameObject prefabs. Both are filled from inspector-assigned fields held in two serializable
 * groups. Unity does not serialize Dictionary fields, so the tables are rebuilt in Awake from the
 * flat fields each time the component loads. Other components reading either table need Awake to
 * have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WeaponPrefabs : MonoBehaviour
{
	    /// <summary>
	    /// This is null until Awake runs. After Awake it holds 54 entries: 18 weapon kinds with
	    /// variants A, B and C each.
	    /// </summary>
	    public  Dictionary<WeaponTypeEnum, UISprite> weaponAtlasPrefab;
		/// <summary>
		/// This has the same 54 keys as weaponAtlasPrefab, but each maps to a GameObject from
		/// weapon_sprites instead of a UISprite.
		/// </summary>
		public  Dictionary<WeaponTypeEnum, GameObject> weaponSpritePrefab;

		/// <summary>
		/// This is the inspector-filled source for weaponAtlasPrefab. Its field names match the
		/// WeaponTypeEnum names they are stored under.
		/// </summary>
		[SerializeField]
		private atlas weapon_atlas;

		/// <summary>
		/// This is the inspector-filled source for weaponSpritePrefab, laid out in the same order
		/// as weapon_atlas.
		/// </summary>
		[SerializeField]
		private sprite weapon_sprites;


		/// <summary>
		/// Each table is rebuilt from scratch. Indexer assignment overwrites any entry already
		/// there, so repeating a key replaces its value instead of throwing, as Add would. A
		/// WeaponTypeEnum value not assigned below is absent, and reading it through the indexer
		/// throws KeyNotFoundException. An inspector slot left empty still gets its key here, but
		/// its value compares equal to null.
		/// </summary>
		void Awake(){

			weaponAtlasPrefab = new Dictionary<WeaponTypeEnum, UISprite>();
			// Entries come in groups of three per weapon kind, A to C, each taken from the
			// identically named field.
			weaponAtlasPrefab[ WeaponTypeEnum.MachineGun_A ] = weapon_atlas.MachineGun_A;
			weaponAtlasPrefab[ WeaponTypeEnum.MachineGun_B ] = weapon_atlas.MachineGun_B;
			weaponAtlasPrefab[ WeaponTypeEnum.MachineGun_C ] = weapon_atlas.MachineGun_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Barrier_A ] = weapon_atlas.Barrier_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Barrier_B ] = weapon_atlas.Barrier_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Barrier_C ] = weapon_atlas.Barrier_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Missile_A ] = weapon_atlas.Missile_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Missile_B ] = weapon_atlas.Missile_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Missile_C ] = weapon_atlas.Missile_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Vulcan_A ] = weapon_atlas.Vulcan_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Vulcan_B ] = weapon_atlas.Vulcan_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Vulcan_C ] = weapon_atlas.Vulcan_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Laser_A ] = weapon_atlas.Laser_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Laser_B ] = weapon_atlas.Laser_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Laser_C ] = weapon_atlas.Laser_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Beam_A ] = weapon_atlas.Beam_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Beam_B ] = weapon_atlas.Beam_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Beam_C ] = weapon_atlas.Beam_C;
			// The same name-for-name pattern continues, so adding a kind means adding its three
			// fields to the group class and three lines here.
			weaponAtlasPrefab[ WeaponTypeEnum.Thunder_A ] = weapon_atlas.Thunder_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Thunder_B ] = weapon_atlas.Thunder_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Thunder_C ] = weapon_atlas.Thunder_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Rocket_A ] = weapon_atlas.Rocket_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Rocket_B ] = weapon_atlas.Rocket_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Rocket_C ] = weapon_atlas.Rocket_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Cannon_A ] = weapon_atlas.Cannon_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Cannon_B ] = weapon_atlas.Cannon_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Cannon_C ] = weapon_atlas.Cannon_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Shield_A ] = weapon_atlas.Shield_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Shield_B ] = weapon_atlas.Shield_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Shield_C ] = weapon_atlas.Shield_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Spike_A ] = weapon_atlas.Spike_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Spike_B ] = weapon_atlas.Spike_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Spike_C ] = weapon_atlas.Spike_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Candy_A ] = weapon_atlas.Candy_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Candy_B ] = weapon_atlas.Candy_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Candy_C ] = weapon_atlas.Candy_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Parasol_A ] = weapon_atlas.Parasol_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Parasol_B ] = weapon_atlas.Parasol_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Parasol_C ] = weapon_atlas.Parasol_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Aura_A ] = weapon_atlas.Aura_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Aura_B ] = weapon_atlas.Aura_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Aura_C ] = weapon_atlas.Aura_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Splash_A ] = weapon_atlas.Splash_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Splash_B ] = weapon_atlas.Splash_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Splash_C ] = weapon_atlas.Splash_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Fire_A ] = weapon_atlas.Fire_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Fire_B ] = weapon_atlas.Fire_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Fire_C ] = weapon_atlas.Fire_C;
			weaponAtlasPrefab[ WeaponTypeEnum.Bomber_A ] = weapon_atlas.Bomber_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Bomber_B ] = weapon_atlas.Bomber_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Bomber_C ] = weapon_atlas.Bomber_C;
			// The Heal entries close the sprite table. The prefab table repeats all 54 keys, so a
			// kind added to only one block is missing from the other table.
			weaponAtlasPrefab[ WeaponTypeEnum.Heal_A ] = weapon_atlas.Heal_A;
			weaponAtlasPrefab[ WeaponTypeEnum.Heal_B ] = weapon_atlas.Heal_B;
			weaponAtlasPrefab[ WeaponTypeEnum.Heal_C ] = weapon_atlas.Heal_C;

			// This is built the same way as the sprite table, but from weapon_sprites, so both
			// tables stay keyed identically as long as the two blocks list the same names.
			weaponSpritePrefab = new Dictionary<WeaponTypeEnum, GameObject>();
			// As above, each kind contributes three entries, A to C, taken from the matching field
			// on the sprite group.
			weaponSpritePrefab[ WeaponTypeEnum.MachineGun_A ] = weapon_sprites.MachineGun_A;
			weaponSpritePrefab[ WeaponTypeEnum.MachineGun_B ] = weapon_sprites.MachineGun_B;
			weaponSpritePrefab[ WeaponTypeEnum.MachineGun_C ] = weapon_sprites.MachineGun_C;
			weaponSpritePrefab[ WeaponTypeEnum.Barrier_A ] = weapon_sprites.Barrier_A;
			weaponSpritePrefab[ WeaponTypeEnum.Barrier_B ] = weapon_sprites.Barrier_B;
			weaponSpritePrefab[ WeaponTypeEnum.Barrier_C ] = weapon_sprites.Barrier_C;
			weaponSpritePrefab[ WeaponTypeEnum.Missile_A ] = weapon_sprites.Missile_A;
			weaponSpritePrefab[ WeaponTypeEnum.Missile_B ] = weapon_sprites.Missile_B;
			weaponSpritePrefab[ WeaponTypeEnum.Missile_C ] = weapon_sprites.Missile_C;
			weaponSpritePrefab[ WeaponTypeEnum.Vulcan_A ] = weapon_sprites.Vulcan_A;
			weaponSpritePrefab[ WeaponTypeEnum.Vulcan_B ] = weapon_sprites.Vulcan_B;
			weaponSpritePrefab[ WeaponTypeEnum.Vulcan_C ] = weapon_sprites.Vulcan_C;
			weaponSpritePrefab[ WeaponTypeEnum.Laser_A ] = weapon_sprites.Laser_A;
			weaponSpritePrefab[ WeaponTypeEnum.Laser_B ] = weapon_sprites.Laser_B;
			weaponSpritePrefab[ WeaponTypeEnum.Laser_C ] = weapon_sprites.Laser_C;
			weaponSpritePrefab[ WeaponTypeEnum.Beam_A ] = weapon_sprites.Beam_A;
			weaponSpritePrefab[ WeaponTypeEnum.Beam_B ] = weapon_sprites.Beam_B;
			weaponSpritePrefab[ WeaponTypeEnum.Beam_C ] = weapon_sprites.Beam_C;
			// Thunder through Heal follow the same pattern as the kinds listed before them.
			weaponSpritePrefab[ WeaponTypeEnum.Thunder_A ] = weapon_sprites.Thunder_A;
			weaponSpritePrefab[ WeaponTypeEnum.Thunder_B ] = weapon_sprites.Thunder_B;
			weaponSpritePrefab[ WeaponTypeEnum.Thunder_C ] = weapon_sprites.Thunder_C;
			weaponSpritePrefab[ WeaponTypeEnum.Rocket_A ] = weapon_sprites.Rocket_A;
			weaponSpritePrefab[ WeaponTypeEnum.Rocket_B ] = weapon_sprites.Rocket_B;
			weaponSpritePrefab[ WeaponTypeEnum.Rocket_C ] = weapon_sprites.Rocket_C;
			weaponSpritePrefab[ WeaponTypeEnum.Cannon_A ] = weapon_sprites.Cannon_A;
			weaponSpritePrefab[ WeaponTypeEnum.Cannon_B ] = weapon_sprites.Cannon_B;
			weaponSpritePrefab[ WeaponTypeEnum.Cannon_C ] = weapon_sprites.Cannon_C;
			weaponSpritePrefab[ WeaponTypeEnum.Shield_A ] = weapon_sprites.Shield_A;
			weaponSpritePrefab[ WeaponTypeEnum.Shield_B ] = weapon_sprites.Shield_B;
			weaponSpritePrefab[ WeaponTypeEnum.Shield_C ] = weapon_sprites.Shield_C;
			weaponSpritePrefab[ WeaponTypeEnum.Spike_A ] = weapon_sprites.Spike_A;
			weaponSpritePrefab[ WeaponTypeEnum.Spike_B ] = weapon_sprites.Spike_B;
			weaponSpritePrefab[ WeaponTypeEnum.Spike_C ] = weapon_sprites.Spike_C;
			weaponSpritePrefab[ WeaponTypeEnum.Candy_A ] = weapon_sprites.Candy_A;
			weaponSpritePrefab[ WeaponTypeEnum.Candy_B ] = weapon_sprites.Candy_B;
			weaponSpritePrefab[ WeaponTypeEnum.Candy_C ] = weapon_sprites.Candy_C;
			weaponSpritePrefab[ WeaponTypeEnum.Parasol_A ] = weapon_sprites.Parasol_A;
			weaponSpritePrefab[ WeaponTypeEnum.Parasol_B ] = weapon_sprites.Parasol_B;
			weaponSpritePrefab[ WeaponTypeEnum.Parasol_C ] = weapon_sprites.Parasol_C;
			weaponSpritePrefab[ WeaponTypeEnum.Aura_A ] = weapon_sprites.Aura_A;
			weaponSpritePrefab[ WeaponTypeEnum.Aura_B ] = weapon_sprites.Aura_B;
			weaponSpritePrefab[ WeaponTypeEnum.Aura_C ] = weapon_sprites.Aura_C;
			weaponSpritePrefab[ WeaponTypeEnum.Splash_A ] = weapon_sprites.Splash_A;
			weaponSpritePrefab[ WeaponTypeEnum.Splash_B ] = weapon_sprites.Splash_B;
			weaponSpritePrefab[ WeaponTypeEnum.Splash_C ] = weapon_sprites.Splash_C;
			weaponSpritePrefab[ WeaponTypeEnum.Fire_A ] = weapon_sprites.Fire_A;
			weaponSpritePrefab[ WeaponTypeEnum.Fire_B ] = weapon_sprites.Fire_B;
			weaponSpritePrefab[ WeaponTypeEnum.Fire_C ] = weapon_sprites.Fire_C;
			weaponSpritePrefab[ WeaponTypeEnum.Bomber_A ] = weapon_sprites.Bomber_A;
			weaponSpritePrefab[ WeaponTypeEnum.Bomber_B ] = weapon_sprites.Bomber_B;
			weaponSpritePrefab[ WeaponTypeEnum.Bomber_C ] = weapon_sprites.Bomber_C;
			// The last three entries bring the prefab table to 54, matching the sprite table.
			weaponSpritePrefab[ WeaponTypeEnum.Heal_A ] = weapon_sprites.Heal_A;
			weaponSpritePrefab[ WeaponTypeEnum.Heal_B ] = weapon_sprites.Heal_B;
			weaponSpritePrefab[ WeaponTypeEnum.Heal_C ] = weapon_sprites.Heal_C;
		}

	/// <summary>
	/// This is a serializable holder, so its UISprite references can be assigned in the inspector
	/// as one group on WeaponPrefabs. It has one field per weapon kind and variant, and the names
	/// must match the keys Awake uses.
	/// </summary>
	[Serializable]
	public class atlas
	{
	/// <summary>
	/// Each kind takes three consecutive fields, A to C, in the order Awake reads them.
	/// </summary>
	public  UISprite 	MachineGun_A;
	public  UISprite 	MachineGun_B;
	public  UISprite 	MachineGun_C;
	public  UISprite 	Barrier_A;
	public  UISprite 	Barrier_B;
	public  UISprite 	Barrier_C;
	public  UISprite 	Missile_A;
	public  UISprite 	Missile_B;
	public  UISprite 	Missile_C;
	public  UISprite 	Vulcan_A;
	public  UISprite 	Vulcan_B;
	public  UISprite 	Vulcan_C;
	public  UISprite 	Laser_A;
	public  UISprite 	Laser_B;
	public  UISprite 	Laser_C;
	public  UISprite 	Beam_A;
	public  UISprite 	Beam_B;
	public  UISprite 	Beam_C;
	public  UISprite 	Thunder_A;            // 雷A
	public  UISprite 	Thunder_B;            // 雷B
	public  UISprite 	Thunder_C;            // 雷C
	public  UISprite 	Rocket_A;            // A ロケット
	public  UISprite 	Rocket_B;
	public  UISprite 	Rocket_C;
	public  UISprite 	Cannon_A;
	public  UISprite 	Cannon_B;
	public  UISprite 	Cannon_C;
	public  UISprite 	Shield_A;
	public  UISprite 	Shield_B;
	public  UISprite 	Shield_C;
	public  UISprite 	Spike_A;            // スパイクA
	public  UISprite 	Spike_B;            // スパイクB
	public  UISprite 	Spike_C;            // スパイクC
	public  UISprite 	Candy_A;
	public  UISprite 	Candy_B;
	public  UISprite 	Candy_C;
	public  UISprite 	Parasol_A;
	public  UISprite 	Parasol_B;
	public  UISprite 	Parasol_C;
	/// <summary>
	/// Aura through Heal continue the three-per-kind layout, giving 54 UISprite fields in total.
	/// </summary>
	public  UISprite 	Aura_A;
	public  UISprite 	Aura_B;
	public  UISprite 	Aura_C;
	public  UISprite 	Splash_A;
	public  UISprite 	Splash_B;
	public  UISprite 	Splash_C;
	public  UISprite 	Fire_A;
	public  UISprite 	Fire_B;
	public  UISprite 	Fire_C;
	public  UISprite 	Bomber_A;
	public  UISprite 	Bomber_B;
	public  UISprite 	Bomber_C;
	public  UISprite 	Heal_A;             // 回復A
	public  UISprite 	Heal_B;             // 回復B
	public  UISprite 	Heal_C;             // 回復C 
	}
		/// <summary>
		/// This is the GameObject counterpart of atlas, with the same 54 field names in the same
		/// order. Awake reads it to fill weaponSpritePrefab.
		/// </summary>
		[Serializable]
		public class sprite
		{
		/// <summary>
		/// These are GameObject references assigned in the inspector. An unassigned field reaches
		/// the table as a null value.
		/// </summary>
		public  GameObject 	MachineGun_A;
		public  GameObject 	MachineGun_B;
		public  GameObject 	MachineGun_C;
		public  GameObject 	Barrier_A;
		public  GameObject 	Barrier_B;
		public  GameObject 	Barrier_C;
		public  GameObject 	Missile_A;
		public  GameObject 	Missile_B;
		public  GameObject 	Missile_C;
		public  GameObject 	Vulcan_A;
		public  GameObject 	Vulcan_B;
		public  GameObject 	Vulcan_C;
		public  GameObject 	Laser_A;
		public  GameObject 	Laser_B;
		public  GameObject 	Laser_C;
		public  GameObject 	Beam_A;
		public  GameObject 	Beam_B;
		public  GameObject 	Beam_C;
		public  GameObject 	Thunder_A;            // 雷A
		public  GameObject 	Thunder_B;            // 雷B
		public  GameObject 	Thunder_C;            // 雷C
		public  GameObject 	Rocket_A;            // A ロケット
		public  GameObject 	Rocket_B;
		public  GameObject 	Rocket_C;
		public  GameObject 	Cannon_A;
		public  GameObject 	Cannon_B;
		public  GameObject 	Cannon_C;
		public  GameObject 	Shield_A;
		public  GameObject 	Shield_B;
		public  GameObject 	Shield_C;
		public  GameObject 	Spike_A;            // スパイクA
		public  GameObject 	Spike_B;            // スパイクB
		public  GameObject 	Spike_C;            // スパイクC
		public  GameObject 	Candy_A;
		public  GameObject 	Candy_B;
		public  GameObject 	Candy_C;
		public  GameObject 	Parasol_A;
		public  GameObject 	Parasol_B;
		public  GameObject 	Parasol_C;
		public  GameObject 	Aura_A;
		public  GameObject 	Aura_B;
		public  GameObject 	Aura_C;
		/// <summary>
		/// Splash, Fire, Bomber and Heal finish the list of 18 kinds, matching the atlas group one
		/// for one.
		/// </summary>
		public  GameObject 	Splash_A;
		public  GameObject 	Splash_B;
		public  GameObject 	Splash_C;
		public  GameObject 	Fire_A;
		public  GameObject 	Fire_B;
		public  GameObject 	Fire_C;
		public  GameObject 	Bomber_A;
		public  GameObject 	Bomber_B;
		public  GameObject 	Bomber_C;
		public  GameObject 	Heal_A;             // 回復A
		public  GameObject 	Heal_B;             // 回復B
		public  GameObject 	Heal_C;             // 回復C 
		}		    
}

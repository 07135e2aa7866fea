/// <summary>
/// 武器タイプ列挙。
/// </summary>
public enum WeaponTypeEnum
{
	/// <summary>
	/// None is -1, so the default value 0 matches no member.
	/// </summary>
	None = -1,
	/// <summary>
	/// Each family has a multiple-of-ten base, with variants A, B and C at +0, +1 and +2; for
	/// example, Thunder_B is 70+1=71.
	/// </summary>
	MachineGun_A = 10,
	MachineGun_B = 11,
	MachineGun_C = 12,
	
	Barrier_A = 20,
	Barrier_B = 21,
	Barrier_C = 22,
	
	Missile_A = 30,
	Missile_B = 31,
	Missile_C = 32,
	
	Vulcan_A = 40,
	Vulcan_B = 41,
	Vulcan_C = 42,
	
	Laser_A = 50,
	Laser_B = 51,
	Laser_C = 52,

	Beam_A = 60,
	Beam_B = 61,
	Beam_C = 62,

	Thunder_A = 70,
	Thunder_B = 71,
	Thunder_C = 72,

	Rocket_A = 80,
	Rocket_B = 81,
	Rocket_C = 82,

	Cannon_A = 90,
	Cannon_B = 91,
	Cannon_C = 92,

    Shield_A = 100,
    Shield_B = 101,
    Shield_C = 102,

	Spike_A = 110,
	Spike_B = 111,
	Spike_C = 112,

    Candy_A = 120,
    Candy_B = 121,
    Candy_C = 122,

    Parasol_A = 130,
    Parasol_B = 131,
    Parasol_C = 132,

    Aura_A = 140,
    Aura_B = 141,
    Aura_C = 142,
    
    Splash_A = 150,
    Splash_B = 151,
    Splash_C = 152,

	Fire_A = 160,
	Fire_B = 161,
	Fire_C = 162,

    Bomber_A = 170,
    Bomber_B = 171,
    Bomber_C = 172,
    
    /// <summary>
    /// Eighteen families run from 10 to 180 in steps of ten with no gap.
    /// </summary>
    Heal_A = 180,
    Heal_B = 181,
    Heal_C = 182
}

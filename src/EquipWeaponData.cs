/// <summary>
/// プレイヤーの武器1種分。性能はタイプの基本性能をポイントで割り当てたもの
/// </summary>
[System.Serializable]
public class EquipWeaponData {
	public WeaponTypeEnum type;
	public bool haveWeapon;
	public int rank;
	public int atk_point;
	public int hp_point;
	public int aspd_point;

	public EquipWeaponData(WeaponTypeEnum type, bool haveWeapon, int rank, int atk_point, int hp_point, int aspd_point){
		this.type = type;
		this.haveWeapon = haveWeapon;
		this.rank = rank;
		this.atk_point = atk_point;
		this.hp_point = hp_point;
		this.aspd_point = aspd_point;
	}

	// ランク表示：RANK_MAXでS、RANK_A以上でA、RANK_B以上でB、それ未満はC
	public string rankName{
		get{
			if(rank >= Constants.Setting.RANK_MAX) return "S";
			if(rank >= Constants.Setting.RANK_A) return "A";
			if(rank >= Constants.Setting.RANK_B) return "B";
			return "C";
		}
	}

	// ポイント1で最小、RANK_MAXで最大
	public float atk{
		get{
			BaseWeaponData b = baseData;
			// Example with minATK 10, maxATK 40 and atk_point 4: pointRate is 3/9, so atk is 10 +
			// 30 × 0.333 = 20.
			return b.minATK + (b.maxATK - b.minATK) * pointRate(atk_point);
		}
	}

	public float hp{
		get{
			BaseWeaponData b = baseData;
			return b.minHP + (b.maxHP - b.minHP) * pointRate(hp_point);
		}
	}

	// 攻撃間隔なので逆向き：ポイント1でlateAspd、RANK_MAXでfastAspd
	public float aspd{
		get{
			BaseWeaponData b = baseData;
			// Example with fastAspd 0.5 and lateAspd 2: at aspd_point 1 the rate is 0, so aspd is
			// 0.5 + 1.5 × 1 = 2 seconds, and at RANK_MAX it is 0.5.
			return b.fastAspd + (b.lateAspd - b.fastAspd) * (1 - pointRate(aspd_point));
		}
	}

	public float firstAtkTime{
		get{ return baseData.firstAtkTime; }
	}

	/// <summary>
	/// Looked up on every read, so stats follow any change to the base table.
	/// </summary>
	private BaseWeaponData baseData{
		get{ return Singleton<WeaponDataManager>.Instance.getBaseWeaponData(type); }
	}

	/// <summary>
	/// Maps point 1 to 0 and RANK_MAX to 1 in equal steps of 1/9.
	/// </summary>
	private static float pointRate(int point){
		return (float)(point - 1) / (Constants.Setting.RANK_MAX - 1);
	}
}

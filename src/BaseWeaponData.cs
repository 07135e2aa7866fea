/// <summary>
/// 武器タイプごとの基本性能。ポイント1で最小、RANK_MAXで最大になる
/// </summary>
[System.Serializable]
public class BaseWeaponData {
	public WeaponTypeEnum type = WeaponTypeEnum.None;
	/// <summary>
	/// minATK to maxATK, and likewise minHP to maxHP, are the ranges EquipWeaponData interpolates
	/// across by points.
	/// </summary>
	public float minATK;
	public float maxATK;
	public float minHP;
	public float maxHP;
	// 攻撃間隔（秒）。fastAspdが最高ポイント、lateAspdがポイント1
	public float fastAspd;
	public float lateAspd;
	public float firstAtkTime;
}

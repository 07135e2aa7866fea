/// <summary>
/// 次のバトルで使うアイテムとその効果倍率
/// </summary>
public class ItemStatusUPData {
	/// <summary>
	/// Set for each item chosen for the next battle.
	/// </summary>
	public bool usedEXPUP;
	public bool usedATKUP;
	public bool usedHPUP;
	public bool usedASPDUP;
	public bool usedGetRare;

	/// <summary>
	/// Every multiplier starts at 1.0, which leaves the value it scales unchanged.
	/// </summary>
	public float Exp_rate = 1.0f;
	public float WeaponATK_rate = 1.0f;
	public float WeaponHP_rate = 1.0f;
	// 発射間隔の倍率（小さいほど速い）
	public float ASPD_rate = 1.0f;
	public float FirstAtk_rate = 1.0f;
}

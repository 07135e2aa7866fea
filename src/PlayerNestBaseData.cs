/// <summary>
/// プレイヤーの巣の基本性能。ポイント最小から最大までをこの範囲に割り当てる
/// </summary>
[System.Serializable]
public class PlayerNestBaseData {
	/// <summary>
	/// HP is given as an amount, while the weapon values below are multipliers where 1.0 leaves a
	/// weapon unchanged.
	/// </summary>
	[Label("巣のHP 最小")]
	public float minHP = 800f;
	[Label("巣のHP 最大")]
	public float maxHP = 2000f;
	[Label("武器攻撃力倍率 最小")]
	public float minWeaponATK = 1.0f;
	[Label("武器攻撃力倍率 最大")]
	public float maxWeaponATK = 1.5f;
	[Label("武器HP倍率 最小")]
	public float minWeaponHP = 1.0f;
	[Label("武器HP倍率 最大")]
	public float maxWeaponHP = 1.5f;
	// 攻撃間隔の倍率（小さいほど速い）
	[Label("攻撃間隔倍率 最速")]
	public float fastASPD = 0.7f;
	[Label("攻撃間隔倍率 最遅")]
	public float lateASPD = 1.0f;
	/// <summary>
	/// With these defaults, roll speed doubles from the lowest point to the highest, going from 1.0
	/// to 2.0.
	/// </summary>
	[Label("回転速度 最小")]
	public float minRollSpeed = 1.0f;
	[Label("回転速度 最大")]
	public float maxRollSpeed = 2.0f;
}

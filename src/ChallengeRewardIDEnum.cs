public enum ChallengeRewardIDEnum
{
	None           = 0,	// なし.
	/// <summary>
	/// Values run from 1 to 7 in order, following None at 0.
	/// </summary>
	EXP                ,	// EXP.
	PiyoCoin           ,	// ピヨコイン.
	GetEXPItem         ,	// 取得EXP増加アイテム.
	GetRareItem        ,	// 入手確率増加アイテム.
	ATKUpItem          ,	// ATK上昇アイテム.
	HPUpItem           ,	// HP上昇アイテム.
	ATKSpeedUpItem     ,	// 攻撃速度上昇アイテム.
}

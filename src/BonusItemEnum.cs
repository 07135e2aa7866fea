/// <summary>
/// Bonus item kinds, numbered implicitly from zero, with None as the first.
/// </summary>
public enum BonusItemEnum
{
	None,
	PiyoCoin,
	BattleEXPUp,
	GetRare,
	AtkUp,
	HPUp,
	AspdUp,
	BattlePack,
}

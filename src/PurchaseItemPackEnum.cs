/// <summary>
/// アイテム購入の列挙
/// </summary>
public enum PurchaseItemPackEnum
{
    None = 0,
    HealthRecover = 10,

    /// <summary>
    /// Each group starts at a multiple of ten and counts up implicitly; for example, GetEXP_05 is
    /// 20+5=25.
    /// </summary>
    GetEXP_00 = 20,
    GetEXP_01,
    GetEXP_02,
    GetEXP_03,
    GetEXP_04,
    GetEXP_05,

    BattleEXPUp_00 = 30,
    BattleEXPUp_01,
    BattleEXPUp_02,
    BattleEXPUp_03,
    
    GetRare_00 = 40,
    GetRare_01,
    GetRare_02,
    GetRare_03,

    AtkUp_00 = 50,
    AtkUp_01,
    AtkUp_02,
    AtkUp_03,

    HPUp_00 = 60,
    HPUp_01,
    HPUp_02,
	HPUp_03,
    
    AspdUp_00 = 70,
    AspdUp_01,
    AspdUp_02,
    AspdUp_03,

    BattlePack_00 = 80,
    BattlePack_01,
    BattlePack_02,
    BattlePack_03,

    /// <summary>
    /// BattleSpeedUp is 90, and groups leave gaps, so values are not contiguous.
    /// </summary>
    BattleSpeedUp = 90
}

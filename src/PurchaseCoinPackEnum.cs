/// <summary>
/// コイン購入の列挙
/// </summary>
public enum PurchaseCoinPackEnum
{
    /// <summary>
    /// None is 0, so packs PiyoCoin_00 to PiyoCoin_08 take 1 through 9.
    /// </summary>
    None = 0,
    PiyoCoin_00,
    PiyoCoin_01,
    PiyoCoin_02,
    PiyoCoin_03,
    PiyoCoin_04,
    PiyoCoin_05,
    PiyoCoin_06,
    PiyoCoin_07,
    PiyoCoin_08,
}

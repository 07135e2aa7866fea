/// <summary>
/// おサイフ購入結果
/// </summary>
public enum CoinPurchaseResultEnum
{
    /// <summary>
    /// Only Purchase_OK is zero; the other five outcomes are nonzero.
    /// </summary>
    Purchase_OK = 0,
    Purchase_Failed = 1,
    Coin_Max = 2,
    Data_Unvalid = 3,
    Shop_NoActive = 4,
    Shop_Error = 5
}

/// <summary>
/// アイテム購入結果
/// </summary>
public enum ItemPurchaseResultEnum
{
    Purchase_OK = 0,
    Coin_Lack = 1,
    /// <summary>
    /// Implicit after Coin_Lack: Item_Max is 2 and Shop_NoActive 3.
    /// </summary>
    Item_Max,
    Shop_NoActive,
}

/// <summary>
/// 課金のエラー列挙
/// </summary>
public enum PurchaseErrorEnum
{
    /// <summary>
    /// No explicit values, so Unknown is 0 and also the default.
    /// </summary>
    Unknown,
    BillingNoSupport,
    InvalidPurchaseItemData,
    UsersCancel,
    PurchaseFailed,
    ConsumeFailed,
    RestoreFailed,
}

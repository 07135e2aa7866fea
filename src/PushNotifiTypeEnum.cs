/// <summary>
/// ローカルプッシュ通知の列挙
/// </summary>
public enum PushNotifiTypeEnum
{
    /// <summary>
    /// Implicit values: HealthRecover is 0, NonActive7Days is 2.
    /// </summary>
    HealthRecover, // 体力回復した時
    NonActive3Days, // ３日間アクティブ状態が無い場合
    NonActive7Days, // ７日間アクティブ状態が無い場合
}

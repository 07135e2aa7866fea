/// <summary>
/// 敵のロールタイプ。
/// 通常、クイック、ペンダラン。
/// </summary>
public enum EnemyRollTypeEnum
{
    // 通常
    Standard = 0,
    // クイック
    Quick = 1,
    // ペンダラン（回復）
    Penduram = 2
}

/// <summary>
/// ステータスの変化の種類。
/// </summary>
public enum ChangeStatusType
{
    /// <summary>
    /// Values 0 to 4 are explicit, so reordering members keeps them.
    /// </summary>
    Size = 0,   // サイズ
    HP = 1,     // HP
    WeaponATK = 2,      // 武器攻撃力
    WeaponHP = 3,       // 装備武器HP
    Speed = 4           // 行動ゲージ速度
}

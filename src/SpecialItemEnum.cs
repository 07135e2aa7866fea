/// <summary>
/// 特殊アイテムの列挙型
/// </summary>
public enum SpecialItemEnum
{
    /// <summary>
    /// 何も無い
    /// </summary>
    None = 0,

    /// <summary>
    /// バトルポイント上昇
    /// </summary>
    BattleEXPUp = 3,

    /// <summary>
    /// 確率上昇
    /// </summary>
    GetRare,

    /// <summary>
    /// 攻撃力上昇
    /// </summary>
    AtkUp,

    /// <summary>
    /// HP上昇
    /// </summary>
    HPUp,

    /// <summary>
    /// 速度上昇
    /// </summary>
    AspdUp

}

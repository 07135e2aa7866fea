/// <summary>
/// ステージのバトルタイプ。
/// </summary>
public enum StageBattleTypeEnum
{
    /// <summary>
    /// 通常
    /// </summary>
    Normal,
    
    /// <summary>
    /// 二人
    /// </summary>
    Doubles,
    
    /// <summary>
    /// 三人
    /// </summary>
    Triples,
    
    /// <summary>
    /// 敗北無しのトーナメント二人
    /// </summary>
    TournamentTow,
    
    /// <summary>
    /// 敗北無しのトーナメント三人
    /// </summary>
    TournamentThree,
}

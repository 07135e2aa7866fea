public enum ChallengeIDEnum
{
    /// <summary>
    /// The numbers in the comments match the implicit values: None is 0 and ChangeEquip is 6.
    /// </summary>
    None,                   // なし
    PerfectClearStar,       // 1
    GetRankS,               // 2
    BattleWin,              // 3
    BattleLose,             // 4
    ItemUse,                // 5
    ChangeEquip,            // 6

    /// <summary>
    /// The weapon challenges start at value 7, so inserting a member earlier shifts all of them.
    /// </summary>
    MachineGun,             // マシンガン
    Barrier,                // バリア
    Missile,                // ミサイル
    Vulcan,                 // バルカン
    Laser,                  // レーザー
    Beam,                   // ビーム
    Thunder,                // サンダー
    Rocket,                 // ロケットランチャー
    Cannon,                 // キャノン
    Shield,                 // シールド
    Spike,                  // スパイク
    Candy,                  // キャンディ
    Parasol,                // パラソル
    Aura,                   // オーラ
    Splash,                 // スプラッシュ
    Fire,                   // ファイア
    Bomber,                 // ボンバー
    Heal,                   // ヒーラー
}

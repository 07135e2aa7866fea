/// <summary>
/// チュートリアルのステップ列挙
/// </summary>
public enum TutorialStepEnum
{
    /// <summary>
    /// Values rise 0 to 5 in listed step order.
    /// </summary>
    TutorialBegin, // チュートリアル開始の値
    FirstHelp, // 初めてのヘルプ
    WaitBattleStart, // チュートリアルバトル待ち
    BattleWin, // チュートリアルバトルに勝利した
    WinHelp, // 初めての勝利時でのヘルプ
    TutorialEnd, // チュートリアル終了
}

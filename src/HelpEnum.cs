/// <summary>
/// ヘルプの列挙
/// </summary>
public enum HelpEnum
{
    /// <summary>
    /// Numbers follow position from 0, so inserting a member shifts every later value.
    /// </summary>
    BattleHelp1, // 戦いのヘルプ
    BattleHelp2, // 戦いのヘルプ
    EquipHelp1,// 武装画面の説明
    EquipHelp2,//武器を2つ以上装備できる事を教える
    EquipHelp3,//ボタンで発射する武器を説明
    EquipHelp4, // アイテムを装備出来る事を教える
    EquipHelp5,// 武器を反応できる
    FirstHelp1, // 初めての１ラウンド目
    FirstHelp2, // 初めての２ラウンド目
    FirstHelp3, // 初めての３ラウンド目
	FirstWinHelp, //２戦目での勝利時の説明
    UnlockLevel2Map, // 難易度2のマップが解禁された時の説明
    UnlockLevel3Map, // 難易度3のマップが解禁された時の説明
}

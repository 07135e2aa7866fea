/// <summary>
/// ゲームフラグの列挙
/// </summary>
public enum GameFlagEnum
{
    /// <summary>
    /// Flag values run consecutively from 0 to 7 with no gaps or duplicates.
    /// </summary>
    FistPlay = 0,
    FirstEquipView = 1,
    FirstStatusView = 2,
    FirstLevel1Cleared = 3,
    FirstLevel2Cleared = 4,
    FirstLevel3Cleared = 5,
    NestShapeAdd = 6,
    BattleLose = 7
}

/// <summary>
/// A state of the achievement
/// 
/// </summary>
public enum GPAchievementState {
    /// <summary>
    /// Zero is STATE_UNLOCKED, so an unset value reads as unlocked.
    /// </summary>
    STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}

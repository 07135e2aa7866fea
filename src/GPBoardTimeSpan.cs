/// <summary>
/// Listed widest first, but numbered upward from TODAY at 0.
/// </summary>
public enum GPBoardTimeSpan {
    ALL_TIME = 2,
    WEEK = 1,
    TODAY = 0
}

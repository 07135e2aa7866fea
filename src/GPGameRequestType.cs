/// <summary>
/// Request kinds start at 1, so a default zero matches neither.
/// </summary>
public enum GPGameRequestType {
    TYPE_GIFT = 1,
    TYPE_WISH = 2
}

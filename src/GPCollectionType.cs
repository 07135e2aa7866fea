/// <summary>
/// Two collections, GLOBAL at 0, which is also the default value, and FRIENDS at 1.
/// </summary>
public enum GPCollectionType {
    GLOBAL = 0,
    FRIENDS = 1
}

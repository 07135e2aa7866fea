/// <summary>
/// a Log level
/// 
/// </summary>
public enum GPLogLevel {
    /// <summary>
    /// Severity rises with value, from VERBOSE 0 to ERROR 3.
    /// </summary>
    VERBOSE = 0,
    INFO = 1,
    WARNING = 2,
    ERROR = 3
}

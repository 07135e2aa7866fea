/// <summary>
/// A state of the connection
/// 
/// </summary>
public enum GPConnectionState {
    /// <summary>
    /// Values rise 0 to 3; the default is STATE_UNCONFIGURED.
    /// </summary>
    STATE_UNCONFIGURED = 0,
    STATE_DISCONNECTED = 1,
    STATE_CONNECTING = 2,
    STATE_CONNECTED = 3
}

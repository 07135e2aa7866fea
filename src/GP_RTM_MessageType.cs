/// <summary>
/// Reliable or Unreliable message type
/// </summary>
public enum GP_RTM_MessageType 
{
    /// <summary>
    /// Same numbering as GP_RTM_PackageType: Reliable is 0, Unreliable 1.
    /// </summary>
    Reliable=0,
    Unreliable=1
}

/// <summary>
/// Type of a received real-time message package.
/// </summary>
public enum GP_RTM_PackageType
{
	/// <summary>
	/// Reliable package have been received
	/// </summary>
	RELIABLE = 0,
	
	/// <summary>
	/// Unreliable package have been received
	/// </summary>
	UNRELIABLE = 1
}

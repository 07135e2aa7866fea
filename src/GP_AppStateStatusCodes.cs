/// <summary>
/// Status codes that will be returned in the callback methods of
/// {@link AppStateManager.OnStateLoadedListener} and
/// {@link AppStateManager.OnSignOutCompleteListener}.
/// </summary>
public enum GP_AppStateStatusCodes
{
	/// <summary>
	/// Status code indicating the operation was successful.
	/// </summary>
	STATUS_OK = 0,
	
	/// <summary>
	/// Status code indicating the service encountered an internal problem
	/// and could not complete the request.
	/// </summary>
	STATUS_INTERNAL_ERROR = 1,
	
	/// <summary>
	/// Status code indicating the {@link GoogleApiClient} is out of date and the user
	/// must reconnect.
	/// </summary>
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	
	/// <summary>
	/// Status code indicating the data in the {@link AppStateBuffer} is stale
	/// and an update failed.
	/// </summary>
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	
	/// <summary>
	/// Status code indicating that an update failed because there was no cached data.
	/// </summary>
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	
	/// <summary>
	/// Status code indicating a update requiring a network operation was deferred.
	/// </summary>
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	
	/// <summary>
	/// Status code indicating that a network error occurred and the operation could not complete.
	/// </summary>
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	
	/// <summary>
	/// Status code indicating that the user in the OAuth token is different from the user
	/// that was used when the {@link GoogleApiClient} was built.
	/// </summary>
	STATUS_DEVELOPER_ERROR = 7,
	
	/// <summary>
	/// Status code indicating that the {@link GoogleApiClient} was disconnected while
	/// the operation was pending.
	/// </summary>
	STATUS_INTERRUPTED = 14,
	
	/// <summary>
	/// Status code indicating that the operation did not complete in time.
	/// </summary>
	STATUS_TIMEOUT = 15,
	
	/// <summary>
	/// Status code indicating an update failed due to a conflict and the update cannot be
	/// automatically merged.
	/// </summary>
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	
	/// <summary>
	/// Status code indicating the value is too large and exceeds the maximum size.
	/// </summary>
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	
	/// <summary>
	/// Status code indicating that the server didn't recognize the specified state key.
	/// </summary>
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	
	/// <summary>
	/// Status code indicating the state key limit has been exceeded.
	/// </summary>
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}

/// <summary>
/// These are the standard result codes returned from the Android
/// onActivityResult method.
/// </summary>
public enum GP_GamesActivityResultCodes
{
	/// <summary>
	/// The activity has returned a result_ok code.
	/// </summary>
	RESULT_OK = -1,
	
	/// <summary>
	/// The activity has returned a result_canceled code.
	/// </summary>
	RESULT_CANCELED = 0,
	
	/// <summary>
	/// Standard start of result codes.  This is the starting value of a
	/// response from the Games App Activities.
	/// </summary>
	RESULT_FIRST_USER = 1,
	
	/// <summary>
	/// The call to setResultCallbackAndConnect has failed, probably due to a
	/// revoked OAuth 2 token on google servers.
	/// </summary>
	RESULT_RECONNECT_REQUIRED = 10001,
	
	/// <summary>
	/// The activity returned this error code if the sign in failed.
	/// </summary>
	RESULT_SIGN_IN_FAILED = 10002,
	
	/// <summary>
	/// The activity returned this error code if the license check failed.
	/// </summary>
	RESULT_LICENSE_FAILED = 10003,
	
	/// <summary>
	/// The activity returned this error code if the app was misconfigured.
	/// </summary>
	RESULT_APP_MISCONFIGURED = 10004,
	
	/// <summary>
	/// The activity returned this error code if the user left the room waiting stage.
	/// </summary>
	RESULT_LEFT_ROOM = 10005,
	
	/// <summary>
	/// The activity returned this error code if the underlying room connection reported a network error.
	/// </summary>
	RESULT_NETWORK_FAILURE = 10006,
	
	/// <summary>
	/// The activity returned this error code if there was a problem sending a turn-based match request.
	/// </summary>
	RESULT_SEND_REQUEST_FAILED = 10007,
	
	/// <summary>
	/// The activity returned this error code if there was an invalid room created.
	/// </summary>
	RESULT_INVALID_ROOM = 10008
}

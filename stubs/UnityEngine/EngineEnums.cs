// Stand-in for Unity's engine enums KeyCode, LogType, RuntimePlatform and SystemLanguage.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 0,
	}

	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4,
	}

	public enum RuntimePlatform
	{
		IPhonePlayer = 0,
		Android = 1,
	}

	public enum SystemLanguage
	{
	}
}

// Stand-in for Unity's engine class UnityEngine.Debug: writes to the console and to EngineHost.LogLines;
// a release build unless the host says otherwise.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			EngineHost.Write("", message);
			if (Application.logCallback != null) Application.logCallback(message + "", "", LogType.Log);
		}

		public static void LogWarning(object message)
		{
			EngineHost.Write("Warning: ", message);
			if (Application.logCallback != null) Application.logCallback(message + "", "", LogType.Warning);
		}

		public static void LogError(object message)
		{
			EngineHost.Write("Error: ", message);
			if (Application.logCallback != null) Application.logCallback(message + "", "", LogType.Error);
		}

		public static bool isDebugBuild { get { return EngineHost.IsDebugBuild; } }
	}
}

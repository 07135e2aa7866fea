// Stand-in for Unity's engine class UnityEngine.Application on an Android phone: scenes are the
// host's builders (EngineHost.RegisterScene), loaded at the start of the next frame; URLs,
// screenshots and quitting are only logged.
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static bool isEditor { get { return false; } }

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
		}

		// Destroys every root not kept by DontDestroyOnLoad, then builds the scene.
		public static void LoadLevel(string name)
		{
			EngineHost.QueueLoad(name, false, null);
		}

		public static void LoadLevelAdditive(string name)
		{
			EngineHost.QueueLoad(name, true, null);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			var op = new AsyncOperation();
			return EngineHost.QueueLoad(name, true, op) ? op : null;
		}

		public static string loadedLevelName { get { return EngineHost.loadedLevel; } }

		public static int targetFrameRate { get; set; } = -1;

		public static string persistentDataPath { get { return EngineHost.saveFolder; } }

		public static SystemLanguage systemLanguage { get { return default(SystemLanguage); } }

		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static LogCallback logCallback;

		// One handler at a time, as in Unity 4; Debug's Log, LogWarning and LogError reach it.
		public static void RegisterLogCallback(LogCallback handler)
		{
			logCallback = handler;
		}

		public static void CaptureScreenshot(string filename)
		{
			Debug.Log("Application.CaptureScreenshot: " + filename);
		}
	}
}

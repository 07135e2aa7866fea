// Stand-in for Unity's engine class UnityEngine.Time: the host steps frames of a fixed real length
// (EngineHost.FrameLength); game time moves by that length times timeScale each frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)EngineHost.time; } }

		public static float deltaTime { get { return EngineHost.FrameLength * timeScale; } }

		public static float timeScale { get; set; } = 1f;

		// Seconds since the program started, from the clock: it moves within a frame too.
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
	}
}

// Stand-in for Unity's engine class UnityEngine.Time: the host steps frames of a fixed real length
// (EngineHost.FrameLength); game time moves by that length times timeScale each frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)EngineHost.time; } }

		public static float deltaTime { get { return EngineHost.FrameLength * timeScale; } }

		public static float timeScale { get; set; } = 1f;
	}
}

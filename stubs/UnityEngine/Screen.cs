// Stand-in for Unity's engine types UnityEngine.Screen and UnityEngine.Resolution: a fixed 1280x720 screen.
namespace UnityEngine
{
	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 320f; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}
}

// Stand-in for Unity's engine types UnityEngine.GUIStyle and GUIStyleState: plain holders.
namespace UnityEngine
{
	public class GUIStyle
	{
		public GUIStyle()
		{
			normal = new GUIStyleState();
		}

		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; }
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}
}

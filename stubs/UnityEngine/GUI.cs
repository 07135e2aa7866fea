// Stand-in for Unity's engine types UnityEngine.GUI, GUILayout and GUILayoutOption (immediate-mode GUI).
// Nothing is drawn; a button answers true for the label the host clicked (EngineHost.ClickGUIButton).
namespace UnityEngine
{
	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return EngineHost.ConsumeClick(text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
		}

		public static void Box(Rect position, string text)
		{
		}
	}

	public static class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return EngineHost.ConsumeClick(text);
		}

		public static void Space(float pixels)
		{
		}

		public static void BeginArea(Rect screenRect)
		{
		}

		public static void EndArea()
		{
		}

		public static void BeginVertical(params GUILayoutOption[] options)
		{
		}

		public static void EndVertical()
		{
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}
	}
}

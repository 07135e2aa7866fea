// Host-only part of the engine stand-in: the last opened TouchScreenKeyboard and its finish.
namespace UnityEngine
{
	public static partial class EngineHost
	{
		public static TouchScreenKeyboard Keyboard { get; internal set; }

		// The user ends typing: the text (when given) replaces the keyboard's text, and done turns true.
		public static void FinishKeyboard(string text = null)
		{
			if (text != null)
				Keyboard.text = text;
			Keyboard.done = true;
		}
	}
}

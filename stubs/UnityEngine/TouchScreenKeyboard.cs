// Stand-in for Unity's engine types UnityEngine.TouchScreenKeyboard and TouchScreenKeyboardType.
// The keyboard stays open until the host finishes it (EngineHost.FinishKeyboard).
namespace UnityEngine
{
	public enum TouchScreenKeyboardType
	{
		Default = 0
	}

	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline)
		{
			TouchScreenKeyboard keyboard = new TouchScreenKeyboard();
			keyboard.text = text;
			EngineHost.Keyboard = keyboard;
			return keyboard;
		}

		public string text { get; set; }

		public bool done { get; internal set; }
	}
}

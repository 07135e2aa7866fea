// Host-only part of the engine stand-in: answering the native dialogs stand-in.
namespace UnityEngine
{
	public static partial class EngineHost
	{
		// The user taps a button of the oldest waiting NativeDialogs message box.
		public static void AnswerDialog(string button)
		{
			if (NativeDialogs.Instance == null)
				throw new System.InvalidOperationException("There is no NativeDialogs object");
			NativeDialogs.Instance.Answer(button);
		}
	}
}

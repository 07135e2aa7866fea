// Stand-in for Unity's engine class UnityEngine.Input: a key the host pressed (EngineHost.PressKey) is
// down for the next frame.
namespace UnityEngine
{
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return EngineHost.keysDown.Contains(key);
		}
	}
}

// Stand-in for Unity's engine type UnityEngine.AudioClip: a blank placeholder asset with the length in
// seconds the host gives it (EngineHost.SetClipLength).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float length;
	}
}

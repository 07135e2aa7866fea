// Stand-in for Unity's engine type UnityEngine.AudioClip: a blank placeholder asset.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}

// Stand-in for Unity's engine type UnityEngine.AnimationCurve.
namespace UnityEngine
{
	public class AnimationCurve
	{
	}
}

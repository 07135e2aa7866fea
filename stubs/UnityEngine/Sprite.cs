// Stand-in for Unity's engine type UnityEngine.Sprite: a blank placeholder asset.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}

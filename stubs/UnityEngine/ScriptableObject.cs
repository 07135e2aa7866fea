// Stand-in for Unity's engine class UnityEngine.ScriptableObject: a data asset, made by Resources.Load
// from a data file (see Resources).
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}
}

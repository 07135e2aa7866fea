// Stand-in for Unity's engine type UnityEngine.Handheld.
namespace UnityEngine
{
	public class Handheld
	{
		public static bool use32BitDisplayBuffer { get; set; }
	}
}

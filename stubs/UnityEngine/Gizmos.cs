// Stand-in for Unity's engine type UnityEngine.Gizmos: editor drawing, which never runs here.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}
}

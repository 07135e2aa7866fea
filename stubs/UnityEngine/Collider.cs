// Stand-in for Unity's engine types UnityEngine.Collider and BoxCollider (3D): plain holders, no 3D physics.
namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
	}
}

// Stand-in for Unity's engine type UnityEngine.Camera: an orthographic camera looking down -z, no rotation.
// The screen (Screen.width x Screen.height pixels) shows 2 * orthographicSize world units of height,
// centred on the camera's position.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		internal float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		float unitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width * 0.5f) * unitsPerPixel,
				c.y + (position.y - Screen.height * 0.5f) * unitsPerPixel,
				c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / unitsPerPixel + Screen.width * 0.5f,
				(position.y - c.y) / unitsPerPixel + Screen.height * 0.5f,
				position.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
		}
	}
}

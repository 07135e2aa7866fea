// Stand-in for NGUI's UICamera: no raycasts; the host plays its part, setting the current touch and the
// hovered object and sending the touch messages by name.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public GameObject pressed;
	}

	public static MouseOrTouch currentTouch;
	public static GameObject hoveredObject;

	public static Camera mainCamera
	{
		get { return Camera.main; }
	}
}

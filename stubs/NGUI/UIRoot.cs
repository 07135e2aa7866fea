// Stand-in for NGUI's UIRoot with a fixed height: the UI is manualHeight units high whatever the screen.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	// The game's screens are laid out 640 units high (see ShowADsManager).
	[SerializeField] int manualHeight = 640;

	public int activeHeight
	{
		get { return manualHeight; }
	}

	// UI units per screen pixel.
	public float pixelSizeAdjustment
	{
		get { return (float)activeHeight / Screen.height; }
	}
}

// Stand-in for NGUI's UIScrollView. No panel clips or draws here, so no content lies outside the view:
// there is nothing to move back.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition()
	{
	}

	// True when the content had to be moved back inside the view.
	public bool RestrictWithinBounds(bool instant)
	{
		return false;
	}
}

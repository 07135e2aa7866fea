// Stand-in for NGUI's UIRect: keeps its anchors; nothing is laid out or drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[System.Serializable]
	public class AnchorPoint
	{
		public float relative;
		public int absolute;
	}

	public AnchorPoint rightAnchor = new AnchorPoint { relative = 1f };
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint { relative = 1f };

	// Edges follow the target's edges (left and bottom at 0, right and top at 1) plus the given offsets.
	// The left edge is not kept: nothing reads it.
	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		bottomAnchor.relative = 0f;
		bottomAnchor.absolute = bottom;
		rightAnchor.relative = 1f;
		rightAnchor.absolute = right;
		topAnchor.relative = 1f;
		topAnchor.absolute = top;
	}

	// Nothing is laid out, so the anchors keep their values.
	public void ResetAnchors()
	{
	}

	public void UpdateAnchors()
	{
	}
}

// Stand-in for NGUI's UIProgressBar, UISlider and UIScrollBar: keep their widgets and a value in 0..1;
// nothing is drawn.
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;

	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}

	// Redraws the bar in NGUI; nothing is drawn here.
	public void ForceUpdate()
	{
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

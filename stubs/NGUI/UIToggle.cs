// Stand-in for NGUI's UIToggle: keeps its checked state.
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	[SerializeField] bool mValue;

	public bool value
	{
		get { return mValue; }
		set { mValue = value; }
	}
}

// Stand-in for NGUI's UIButtonColor and UIButton. The host presses a button by running its onClick, or
// by sending it OnClick, which runs onClick while the button is enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
	bool mInitDone;
	Color mDefaultColor;

	// The normal colour of the button's widget: read from the widget at first use; setting it recolours the widget.
	public Color defaultColor
	{
		get
		{
			Init();
			return mDefaultColor;
		}
		set
		{
			Init();
			mDefaultColor = value;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null)
				w.color = value;
		}
	}

	void Init()
	{
		if (mInitDone)
			return;
		mInitDone = true;
		UIWidget w = GetComponent<UIWidget>();
		mDefaultColor = w != null ? w.color : Color.white;
	}
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] bool mIsEnabled = true;

	public virtual bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; }
	}

	void OnClick()
	{
		if (!isEnabled)
			return;
		foreach (EventDelegate del in onClick.ToArray())
			del.Execute();
	}
}

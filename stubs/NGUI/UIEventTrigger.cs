// Stand-in for NGUI's UIEventTrigger: runs onClick when the host sends it OnClick.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		foreach (EventDelegate del in onClick.ToArray())
			del.Execute();
	}
}

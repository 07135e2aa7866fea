// Stand-in for NGUI's UICenterOnChild and UICenterOnClick: nothing scrolls; clicking a child makes it
// the centred object of the nearest UICenterOnChild on it or above it. None is centred before the first click.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject { get; internal set; }
}

public class UICenterOnClick : MonoBehaviour
{
	public void OnClick()
	{
		for (Transform t = transform; t != null; t = t.parent)
		{
			UICenterOnChild center = t.GetComponent<UICenterOnChild>();
			if (center != null)
			{
				center.centeredObject = gameObject;
				return;
			}
		}
	}
}

// Stand-in for NGUI's UIGrid: Reposition puts the active children one cell apart, in name order when
// sorted, else in child order.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public bool sorted;

	// Step from one cell to the next, down a column.
	[SerializeField] float cellHeight = 200f;

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform child in transform)
		{
			if (child.gameObject.activeSelf)
				list.Add(child);
		}
		if (sorted)
			list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < list.Count; i++)
			list[i].localPosition = new Vector3(0f, -cellHeight * i, list[i].localPosition.z);
	}
}

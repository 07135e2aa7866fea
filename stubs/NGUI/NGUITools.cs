// Stand-in for NGUI's NGUITools: adding children, raising widget depths, adding widget colliders.
using UnityEngine;

public static class NGUITools
{
	// A clone of prefab under parent, at its local origin with unit scale, on the parent's layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (parent != null)
			Attach(parent, go);
		return go;
	}

	// A new child GameObject named after T, holding a T.
	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		if (parent != null)
			Attach(parent, go);
		return go.AddComponent<T>();
	}

	static void Attach(GameObject parent, GameObject go)
	{
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	// Adds adjustment to the depth of every widget in go and below it, inactive ones included.
	public static void AdjustDepth(GameObject go, int adjustment)
	{
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null)
			w.depth += adjustment;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++)
			AdjustDepth(t.GetChild(i).gameObject, adjustment);
	}

	// A BoxCollider on go, sized to go's widget when it has one.
	public static void AddWidgetCollider(GameObject go)
	{
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null)
			box = go.AddComponent<BoxCollider>();
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null)
			box.size = new Vector3(w.mWidth, w.height, 0f);
	}
}

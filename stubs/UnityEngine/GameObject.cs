// Stand-in for Unity's engine class UnityEngine.GameObject: a node of the scene with its components,
// active on its own and in its hierarchy, found by name and tag while active.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool isAsset;
		internal bool keepOnLoad;
		readonly Transform ownTransform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.go = this;
			components.Add(ownTransform);
			EngineHost.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeFlag; } }

		// Active itself and all its parents, and in the scene (not a registered prefab, not destroyed).
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = ownTransform; ; t = t.parentTransform)
				{
					if (!t.go.activeFlag || t.go.destroyed)
						return false;
					if (t.parentTransform is null)
						return !t.go.isAsset;
				}
			}
		}

		public string tag { get; set; } = "Untagged";

		public int layer { get; set; }

		public void SetActive(bool value)
		{
			if (activeFlag == value)
				return;
			activeFlag = value;
			EngineHost.Sync(this, true);
		}

		public T GetComponent<T>()
		{
			return (T)(object)FindComponent(typeof(T));
		}

		internal Component FindComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		// Awake runs at once when the object is active in the hierarchy, else on its first activation;
		// then OnEnable.
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (FindComponent(r.required) is null)
					AddComponent(r.required);
			Component c = Attach(type);
			EngineHost.SyncComponent(c);
			return c;
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour b)
				EngineHost.behaviours.Add(b);
			return c;
		}

		// Components on this object and its children that are active in the hierarchy, depth first.
		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			CollectInChildren(type, found);
			return found.ToArray();
		}

		void CollectInChildren(Type type, List<Component> found)
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					found.Add(c);
			foreach (Transform child in ownTransform.children.ToArray())
				child.go.CollectInChildren(type, found);
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineHost.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineHost.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in EngineHost.objects)
				if (go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}
	}
}

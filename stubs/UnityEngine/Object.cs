// Stand-in for Unity's engine base class UnityEngine.Object: names, Unity's null (a destroyed object
// compares equal to null), Destroy at the end of the frame, DontDestroyOnLoad, FindObjectOfType and
// Instantiate (a deep copy of a hierarchy, its serialized fields pointed at the copies).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;

		internal readonly int id = ++lastId;
		internal bool destroyed;
		string objectName = "";

		public string name
		{
			get { return this is Component c && c.go is not null ? c.go.name : objectName; }
			set
			{
				if (this is Component c && c.go is not null)
					c.go.name = value;
				else
					objectName = value;
			}
		}

		public static void Destroy(Object o)
		{
			if (o is not null && !o.destroyed)
				EngineHost.pendingDestroy.Add(o);
		}

		public static void DestroyImmediate(Object o)
		{
			EngineHost.DestroyNow(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.go;
			if (go is not null)
				go.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type t)
		{
			foreach (GameObject go in EngineHost.objects)
			{
				Component c = go.activeInHierarchy ? go.FindComponent(t) : null;
				if (c is not null)
					return c;
			}
			return null;
		}

		public static Object Instantiate(Object original)
		{
			return Clone(original, false, default(Vector3), default(Quaternion));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, true, position, rotation);
		}

		public static implicit operator bool(Object o)
		{
			return o is not null && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			if (other is Object o)
				return this == o;
			return other is null && destroyed;
		}

		public override int GetHashCode()
		{
			return id;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// Instantiate: the whole GameObject of a GameObject or Component is copied, as an active scene
		// object when the original is a registered prefab; the copy of the original is returned.
		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original)
				throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject source = original as GameObject ?? (original as Component)?.go;
			if (source is null)
			{
				Object copy = (Object)New(original.GetType());
				CopyFields(original, copy, map, !(original is ScriptableObject));
				copy.name = original.name + "(Clone)";
				return copy;
			}

			GameObject root = CloneTree(source, null, map);
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (pair.Key is Behaviour b)
					((Behaviour)pair.Value).enabledFlag = b.enabledFlag;
				if (pair.Key is Component c && !(c is Transform))
					CopyFields(c, pair.Value, map, !(c is MonoBehaviour));
			}
			root.name = source.name + "(Clone)";
			if (place)
			{
				root.transform.localPosition = position;
				root.transform.localRotation = rotation;
			}
			EngineHost.Sync(root, true);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeFlag = source.activeFlag;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.Place(source.transform, parent);
			foreach (Component c in source.components.ToArray())
				if (!(c is Transform) && !c.destroyed)
					map[c] = go.Attach(c.GetType());
			foreach (Transform child in source.transform.children.ToArray())
				CloneTree(child.go, go.transform, map);
			return go;
		}

		// Copies the fields declared below the engine's own base classes: the serialized ones (public
		// or [SerializeField], of a serializable type) for scripts and data, every one for the
		// engine's own components (their state lives in plain fields).
		static void CopyFields(object source, object target, Dictionary<object, object> map, bool all)
		{
			for (Type t = source.GetType(); t != typeof(object) && t != typeof(Object) && t != typeof(Component)
				&& t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (all ? !f.IsInitOnly : IsSerialized(f))
						f.SetValue(target, CopyValue(f.GetValue(source), map));
			}
		}

		static bool IsSerialized(FieldInfo f)
		{
			return !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
				&& (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
				&& SerializableType(f.FieldType);
		}

		static bool SerializableType(Type t)
		{
			if (t.IsArray)
				return t.GetArrayRank() == 1 && SerializableElement(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return SerializableElement(t.GetGenericArguments()[0]);
			return SerializableElement(t);
		}

		static bool SerializableElement(Type t)
		{
			if (t.IsArray || t.IsGenericType)
				return false;
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| t.Namespace == "UnityEngine"
				|| (GameSerializable(t) && !t.IsAbstract);
		}

		// A [Serializable] class or struct of the game.
		static bool GameSerializable(Type t)
		{
			return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly == typeof(Object).Assembly
				&& !typeof(Delegate).IsAssignableFrom(t);
		}

		// References into the copied tree go to the copies; arrays, lists, dictionaries and [Serializable]
		// classes are copied by value; anything else is kept as it is.
		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value is null || value is string)
				return value;
			if (value is Object o)
				return map.TryGetValue(o, out object copy) ? copy : o;
			Type t = value.GetType();
			if (value is Array a)
			{
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					na.SetValue(CopyValue(a.GetValue(i), map), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value)
					nl.Add(CopyValue(item, map));
				return nl;
			}
			if (value is IDictionary d)
			{
				var nd = (IDictionary)Activator.CreateInstance(t);
				foreach (DictionaryEntry e in d)
					nd[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
				return nd;
			}
			if (!t.IsValueType && GameSerializable(t))
			{
				object n = New(t);
				CopyFields(value, n, map, false);
				return n;
			}
			return value;
		}

		internal static object New(Type t)
		{
			if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			return RuntimeHelpers.GetUninitializedObject(t);
		}
	}
}

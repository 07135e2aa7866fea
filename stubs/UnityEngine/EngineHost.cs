// Host-only side of the Unity engine stand-in: what Unity itself would do around the game's code
// (step frames, build scenes, hold prefabs, press keys, click IMGUI buttons, send NGUI touch messages,
// raise application events, keep the log) and the engine's inner rules (messages by name, activation,
// destruction). The game's code never calls the public members here; the start program and tests do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		// ---- For the host ----

		public static bool IsDebugBuild { get; set; }

		// Every line of Debug output, with "Warning: ", "Error: " or "Exception: " in front where it applies.
		public static List<string> LogLines { get; } = new List<string>();

		// Destroys every object and forgets scenes, prefabs, loaded data, routines and input; time starts
		// at 0 with timeScale 1 in a release build; PlayerPrefs are read from saveFolder (made if missing).
		public static void Reset(string saveFolder)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parentTransform is null)
					DestroyNow(go);
			foreach (Object o in prefabs.Values)
				o.destroyed = true;
			foreach (Object o in Resources.loaded.Values)
				o.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			pendingDestroy.Clear();
			prefabs.Clear();
			scenes.Clear();
			pendingLoads.Clear();
			Resources.loaded.Clear();
			Coroutine.running.Clear();
			MonoBehaviour.delayedCalls.Clear();
			Physics2D.Clear();
			pressedKeys.Clear();
			keysDown.Clear();
			clickedLabel = null;
			time = 0.0;
			frameCount = 0;
			Time.timeScale = 1f;
			IsDebugBuild = false;
			loadedLevel = "";
			Application.targetFrameRate = -1;
			LogLines.Clear();
			EngineHost.saveFolder = saveFolder;
			Directory.CreateDirectory(saveFolder);
			PlayerPrefs.Load();
			ResetServices();
		}

		// Forgets what the service stand-ins hold for the running app (EngineHost.Billing.cs).
		static partial void ResetServices();

		// One frame: the Destroys asked for between frames (Send, a handler call), scene loads asked for,
		// Start, FixedUpdate, bodies move, Update, coroutines and Invokes, LateUpdate, trigger messages,
		// then the Destroys of the frame.
		public static void Step(int frames = 1)
		{
			for (int n = 0; n < frames; n++)
			{
				frameCount++;
				float dt = FrameLength * Time.timeScale;
				time += dt;
				keysDown.Clear();
				keysDown.UnionWith(pressedKeys);
				pressedKeys.Clear();

				RunDestroys();
				RunLoads();
				RunStarts();
				RunMessage("FixedUpdate");
				Physics2D.MoveBodies(dt);
				RunMessage("Update");
				Coroutine.RunAll();
				MonoBehaviour.RunDelayedCalls();
				RunMessage("LateUpdate");
				Physics2D.SendTriggers();
				RunDestroys();
				keysDown.Clear();
			}
		}

		// Steps until condition holds (checked before each frame too); false if maxFrames pass first.
		public static bool StepUntil(Func<bool> condition, int maxFrames)
		{
			for (int n = 0; n < maxFrames; n++)
			{
				if (condition())
					return true;
				Step();
			}
			return condition();
		}

		// The builder makes the scene's objects as a scene file would: Awake and OnEnable of what it makes
		// run once it has returned, so it can set fields first.
		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		// Runs build like a scene builder, at once: Awake and OnEnable wait until it has returned.
		public static void Build(Action build)
		{
			holdAwake++;
			try
			{
				build();
			}
			finally
			{
				holdAwake--;
			}
			if (holdAwake == 0)
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parentTransform is null && !go.destroyed)
						Sync(go, true);
		}

		// A prefab or other asset for Resources.Load. A GameObject root leaves the scene and counts as
		// active, so that Instantiate makes active copies; build it inactive (SetActive(false) first,
		// children parented before their components are added) so that no Awake runs on the asset.
		public static void RegisterPrefab(string path, Object asset)
		{
			prefabs[Resources.Normalize(path)] = asset;
			if (asset is GameObject go)
			{
				go.transform.Detach();
				go.isAsset = true;
				go.activeFlag = true;
				Sync(go, true);
			}
		}

		// A circle collider's radius, as a scene file would set it.
		public static void SetCircleRadius(CircleCollider2D collider, float radius)
		{
			collider.radius = radius;
		}

		// An audio clip's length in seconds, as its sound file would give it.
		public static void SetClipLength(AudioClip clip, float length)
		{
			clip.length = length;
		}

		// Input.GetKeyDown(key) is true during the next frame.
		public static void PressKey(KeyCode key)
		{
			pressedKeys.Add(key);
		}

		// The next DrawGUI: GUI.Button / GUILayout.Button with this label answers true (once).
		public static void ClickGUIButton(string label)
		{
			clickedLabel = label;
		}

		// Runs OnGUI once on every enabled script of an active object.
		public static void DrawGUI()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.onEnabled && !b.destroyed)
					Message(b, "OnGUI");
			clickedLabel = null;
		}

		// A message by name to every script on target, as NGUI's UICamera sends touches (OnPress(bool),
		// OnClick(), OnDrag(Vector2)...): with arg when the method takes one parameter, else without.
		public static void Send(GameObject target, string message, object arg = null)
		{
			if (!target || !target.activeInHierarchy)
			{
				Write("Warning: ", "EngineHost.Send " + message + ": the target is missing or inactive");
				return;
			}
			foreach (Component c in target.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed)
					continue;
				MethodInfo m = FindMethod(b.GetType(), message, 1);
				if (m != null)
					Invoke(b, m, new[] { arg });
				else if ((m = FindMethod(b.GetType(), message, 0)) != null)
					Invoke(b, m, null);
			}
		}

		public static void RaiseApplicationPause(bool paused)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.gameObject.activeInHierarchy)
					Message(b, "OnApplicationPause", paused);
		}

		// OnApplicationQuit to every script of an active object, then PlayerPrefs are saved, as Unity does.
		public static void RaiseApplicationQuit()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.gameObject.activeInHierarchy)
					Message(b, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// ---- The engine's own state and rules ----

		// Real seconds a frame lasts; game time moves by FrameLength * Time.timeScale a frame.
		internal const float FrameLength = 1f / 30f;
		internal const double TimeEpsilon = 1e-6;
		internal static double time;
		internal static int frameCount;
		internal static string saveFolder;
		internal static string loadedLevel = "";
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<(string name, bool additive, AsyncOperation op)> pendingLoads = new List<(string, bool, AsyncOperation)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static string clickedLabel;
		static int holdAwake;

		// GUI.Button: true once for the label the host clicked, while DrawGUI runs.
		internal static bool ConsumeClick(string label)
		{
			if (clickedLabel == null || clickedLabel != label)
				return false;
			clickedLabel = null;
			return true;
		}

		internal static void Write(string prefix, object message)
		{
			string line = prefix + (message == null ? "Null" : message.ToString());
			Console.WriteLine(line);
			LogLines.Add(line);
		}

		internal static void LogException(Exception e)
		{
			Write("Exception: ", e);
			if (Application.logCallback != null) Application.logCallback(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception);
		}

		internal static bool QueueLoad(string name, bool additive, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered");
				return false;
			}
			pendingLoads.Add((name, additive, op));
			return true;
		}

		static void RunLoads()
		{
			while (pendingLoads.Count > 0)
			{
				(string name, bool additive, AsyncOperation op) = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				if (!additive)
				{
					foreach (GameObject go in objects.ToArray())
						if (go.transform.parentTransform is null && !go.isAsset && !go.keepOnLoad)
							DestroyNow(go);
					loadedLevel = name;
				}
				Build(scenes[name]);
				if (op != null)
					op.isDone = true;
			}
		}

		// Start once, before the first Update, for each enabled script of an active object; scripts
		// that appear meanwhile get theirs in the same frame.
		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (!b.started && b.onEnabled && !b.destroyed)
					{
						b.started = true;
						any = true;
						Message(b, "Start");
					}
			}
		}

		static void RunMessage(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.onEnabled && !b.destroyed)
					Message(b, message);
		}

		static void RunDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in list)
					DestroyNow(o);
			}
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		// Brings the scripts of go (and its children when deep) in line with whether they are active in
		// the hierarchy and enabled: Awake once, OnEnable, or OnDisable and an end to their coroutines.
		internal static void Sync(GameObject go, bool deep)
		{
			if (holdAwake > 0 || go.destroyed)
				return;
			foreach (Component c in go.components.ToArray())
				SyncComponent(c);
			if (deep)
				foreach (Transform child in go.transform.children.ToArray())
					Sync(child.go, true);
		}

		internal static void SyncComponent(Component c)
		{
			if (holdAwake > 0 || c.destroyed || !(c is MonoBehaviour b))
				return;
			if (b.gameObject.activeInHierarchy)
			{
				if (!b.awoken)
				{
					b.awoken = true;
					Message(b, "Awake");
				}
				if (b.enabledFlag && !b.onEnabled && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.onEnabled = true;
					Message(b, "OnEnable");
				}
				else if (!b.enabledFlag && b.onEnabled)
				{
					b.onEnabled = false;
					Message(b, "OnDisable");
				}
			}
			else
			{
				Coroutine.StopAll(b);
				if (b.onEnabled)
				{
					b.onEnabled = false;
					Message(b, "OnDisable");
				}
			}
		}

		// Destroy's work: OnDisable, then OnDestroy on scripts that woke, for the object and all its
		// children; they leave their parent and count as null from then on.
		internal static void DestroyNow(Object o)
		{
			if (o is null || o.destroyed)
				return;
			if (o is GameObject go)
			{
				var all = new List<GameObject>();
				Collect(go, all);
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour b && b.onEnabled)
						{
							b.onEnabled = false;
							Message(b, "OnDisable");
						}
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour b && b.awoken)
							Message(b, "OnDestroy");
				foreach (GameObject g in all)
				{
					g.destroyed = true;
					foreach (Component c in g.components)
					{
						c.destroyed = true;
						if (c is MonoBehaviour b)
							Coroutine.StopAll(b);
					}
				}
				go.transform.Detach();
			}
			else if (o is Component c)
			{
				if (c is Transform)
				{
					Debug.LogError("Destroying the transform component is not allowed.");
					return;
				}
				if (c is MonoBehaviour b)
				{
					if (b.onEnabled)
					{
						b.onEnabled = false;
						Message(b, "OnDisable");
					}
					if (b.awoken)
						Message(b, "OnDestroy");
					Coroutine.StopAll(b);
				}
				c.destroyed = true;
				c.go.components.RemoveAll(x => ReferenceEquals(x, c));
			}
			else
				o.destroyed = true;
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform child in go.transform.children)
				Collect(child.go, all);
		}

		// A method by name on the type or its bases, private ones included, with argCount parameters.
		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			if (methods.TryGetValue((type, name, argCount), out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argCount)
					{
						found = m;
						break;
					}
			methods[(type, name, argCount)] = found;
			return found;
		}

		// As in Unity, an exception in the game's code is logged and the engine goes on.
		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				LogException(e);
			}
			return null;
		}

		// An engine message: a method returning IEnumerator (Start, trigger messages) runs as a coroutine.
		internal static void Message(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name, 0);
			if (m != null && Invoke(b, m, null) is IEnumerator routine)
				b.StartCoroutine(routine);
		}

		internal static void Message(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = FindMethod(b.GetType(), name, 1);
			if (m != null && Invoke(b, m, new[] { arg }) is IEnumerator routine)
				b.StartCoroutine(routine);
		}
	}
}

// Stand-in for the Unity player's main loop (Unity 4 can't be had here): scene loading with builders that the
// host registers, Awake/Start/FixedUpdate/Update/OnGUI called by name, coroutines, end-of-frame destruction,
// Time, Input (touches set by the host), Screen, Camera, Physics raycasts against box colliders, and GUILayout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Component> components = new List<Component>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		internal static object pendingLevel;
		internal static string tappedGuiLabel;
		internal static string loadedScene;

		public static List<string> GuiLines = new List<string>();
		public static List<string> Errors = new List<string>();

		public static List<GameObject> Objects { get { return objects.FindAll(go => !go.destroyed); } }

		public static void RegisterScene(int index, string name, Action build)
		{
			scenes[name] = new KeyValuePair<int, Action>(index, build);
			scenes[index.ToString()] = scenes[name];
		}

		// Opens a scene at once, as the editor does: all that was there goes, then the scene is built and woken.
		public static void Load(string nameOrIndex) { Load(nameOrIndex, false); }

		// Application.LoadLevel's loading keeps what DontDestroyOnLoad marked.
		static void Load(string nameOrIndex, bool keep)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null && !(go.kept && keep))
				{
					go.DestroyNow();
				}
			}
			Compact();
			KeyValuePair<int, Action> scene = scenes[nameOrIndex];
			foreach (var pair in scenes)
			{
				if (pair.Value.Equals(scene) && !char.IsDigit(pair.Key[0]))
				{
					loadedScene = pair.Key;
				}
			}
			building = true;
			try
			{
				scene.Value();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.ToArray())
			{
				AwakeHierarchy(go);
			}
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (Component c in Running())
			{
				if (!c.started)
				{
					c.started = true;
					Call(c, "Start", null);
				}
			}
			// FixedUpdate runs exactly once per frame, just before Update, unlike Unity, where it
			// runs on its own fixed timestep, zero or more times a frame.
			foreach (string message in new[] { "FixedUpdate", "Update" })
			{
				foreach (Component c in Running())
				{
					if (c.started)
					{
						Call(c, message, null);
					}
				}
			}
			foreach (Coroutine routine in coroutines.ToArray())
			{
				routine.Step();
			}
			coroutines.RemoveAll(routine => routine.done);
			GuiLines.Clear();
			foreach (Component c in Running())
			{
				Call(c, "OnGUI", null);
			}
			tappedGuiLabel = null;
			EndOfFrame();
		}

		public static void Run(float seconds)
		{
			for (float end = Time.time + seconds - Time.deltaTime / 2; Time.time < end;)
			{
				Frame();
			}
		}

		public static void TapGui(string label) { tappedGuiLabel = label; }

		// Forgets everything but the registered scenes: for tests.
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.DestroyNow();
			}
			objects.Clear();
			components.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			pendingLevel = null;
			GuiLines.Clear();
			Errors.Clear();
			iTween.tweens.Clear();
			PlayerPrefs.DeleteAll();
			Input.ClearTouches();
			Time.time = 0;
			AudioListener.pause = false;
		}

		static void EndOfFrame()
		{
			foreach (var entry in destroyQueue.ToArray())
			{
				if (entry.Value <= Time.time + Time.deltaTime / 2)
				{
					destroyQueue.Remove(entry);
					if (entry.Key is GameObject)
					{
						((GameObject)entry.Key).DestroyNow();
					}
					else if (entry.Key != null)
					{
						((Component)entry.Key).gameObject.components.Remove((Component)entry.Key);
						entry.Key.destroyed = true;
					}
				}
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel.ToString();
				pendingLevel = null;
				Load(level, true);
			}
			Compact();
		}

		static void Compact()
		{
			objects.RemoveAll(go => go.destroyed);
			components.RemoveAll(c => c.destroyed);
		}

		static List<Component> Running()
		{
			return components.FindAll(c => c.awoken && !c.destroyed && c is MonoBehaviour && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy);
		}

		internal static void Created(Component c, bool awake)
		{
			components.Add(c);
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					Type type = f.FieldType;
					if (f.GetValue(c) == null && (type == typeof(string) || type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
					{
						f.SetValue(c, type == typeof(string) ? "" : type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) : Activator.CreateInstance(type));
					}
				}
			}
			if (awake && !building && c.gameObject.activeInHierarchy)
			{
				c.awoken = true;
				Call(c, "Awake", null);
			}
		}

		internal static void AwakeHierarchy(GameObject go)
		{
			if (building || !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (!c.awoken && !c.destroyed)
				{
					c.awoken = true;
					Call(c, "Awake", null);
				}
			}
			foreach (Transform child in go.transform)
			{
				AwakeHierarchy(child.gameObject);
			}
		}

		// Calls a script's method by name, private ones too, the most derived first; none: nothing happens.
		internal static void Call(Component c, string name, object value)
		{
			if (!(c is MonoBehaviour))
			{
				return;
			}
			MethodInfo method;
			string key = c.GetType().FullName + "." + name;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = c.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length <= 1)
						{
							method = m;
						}
					}
				}
				methods[key] = method;
			}
			if (method == null)
			{
				return;
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = parameters.Length == 0 ? null : new[] { value is IConvertible && parameters[0].ParameterType.IsPrimitive ? Convert.ChangeType(value, parameters[0].ParameterType) : value };
			try
			{
				object result = method.Invoke(c, args);
				if (result is IEnumerator)
				{
					StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
				}
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException.ToString());
				Console.WriteLine("Exception in " + c.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine(owner, routine);
			coroutine.Step();
			if (!coroutine.done)
			{
				coroutines.Add(coroutine);
			}
			return coroutine;
		}
	}

	// A coroutine waits a frame on null, until a WWW has its answer, or until another coroutine ends.
	public class Coroutine
	{
		MonoBehaviour owner;
		IEnumerator routine;
		bool begun;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal void Step()
		{
			if (owner == null)
			{
				done = true;
				return;
			}
			if (begun && routine.Current is Coroutine && !((Coroutine)routine.Current).done)
			{
				return;
			}
			if (begun && routine.Current is WWW)
			{
				((WWW)routine.Current).Wait();
			}
			begun = true;
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				done = true;
				Host.Errors.Add(e.ToString());
				Console.WriteLine("Exception in a coroutine of " + owner.GetType().Name + ": " + e);
			}
		}
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// Fixed at 0.02 seconds, unlike Unity, where it is the measured time since the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch? touch;
		static Vector3 lastPosition;

		/// <summary>
		/// At most one touch exists, and GetTouch ignores its index, unlike Unity, which tracks
		/// several touches and returns each by index.
		/// </summary>
		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return touch.Value; }
		public static Vector3 mousePosition { get { return lastPosition; } }

		// For the host: the touch of the coming frames, and its release.
		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			touch = new Touch { position = position, phase = phase };
			lastPosition = position;
		}

		public static void ClearTouches() { touch = null; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 640 by 960 screen, unlike Unity, which reports the actual display or window
		/// size.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The camera's enabled flag is not checked here, unlike Unity, where Camera.main is the
		/// first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// Screen pixels are taken as world x and y, and the ray runs straight along +z from the
		/// camera's depth. Unity instead projects the point through the camera's view and
		/// projection.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest enabled box on an active object that the ray enters; a box it starts inside is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// Only BoxColliders are tested here, unlike Unity, where sphere, capsule, mesh and
			// other colliders are hit too.
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject go in Host.objects)
			{
				var box = go.destroyed || !go.activeInHierarchy ? null : go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled)
				{
					continue;
				}
				Vector3 center = go.transform.position + Vector3.Scale(go.transform.lossyScale, box.center);
				Vector3 half = Vector3.Scale(go.transform.lossyScale, box.size) / 2;
				float enter = float.MinValue, exit = float.MaxValue;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis), c = Axis(center, axis), h = Math.Abs(Axis(half, axis));
					if (d == 0)
					{
						if (Math.Abs(o - c) >= h)
						{
							exit = float.MinValue;
						}
						continue;
					}
					float t1 = (c - h - o) / d, t2 = (c + h - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter > 0 && enter <= exit && enter < nearest)
				{
					nearest = enter;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}

		static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
	}

	public static class GUILayout
	{
		public static void Label(string text) { Host.GuiLines.Add(text); }

		// True in the frame after the host tapped this label.
		public static bool Button(string text)
		{
			Host.GuiLines.Add("[" + text + "]");
			return text == Host.tappedGuiLabel;
		}

		/// <summary>
		/// Empty here, so nothing is laid out in a row; in Unity, BeginHorizontal opens a
		/// horizontal layout group.
		/// </summary>
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class HideInInspector : Attribute { }

	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type) { this.type = type; }
	}
}

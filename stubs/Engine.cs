// Stand-in for the Unity engine: the player loop that the engine runs for the scripts (levels,
// script life, messages, coroutines, animation, trigger contacts, input and GUI), driven by the
// start in example/ and by the tests. Not the engine; a plain loop that lets the scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
		static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static readonly HashSet<string> pendingKeys = new HashSet<string>();
		static readonly Queue<Touch[]> pendingTouches = new Queue<Touch[]>();
		static string pendingClick;
		static int pendingLevel = -1;

		internal static bool building;
		internal static int frame;
		internal static int loadedLevel = -1;
		internal static HashSet<string> keys = new HashSet<string>();
		internal static Touch[] touches = new Touch[0];
		internal static string click;

		/// <summary>True once Application.Quit has been called: the run is over.</summary>
		public static bool Quit { get; internal set; }

		/// <summary>What OnGUI drew in the last frame, one line an element.</summary>
		public static List<string> Drawn { get; private set; } = new List<string>();

		public static string LevelName { get { return loadedLevel < 0 ? "" : levels[loadedLevel].Key; } }

		/// <summary>Forgets every level, object, coroutine and input: a new run.</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); timedDestroys.Clear(); levels.Clear();
			contacts.Clear(); pendingKeys.Clear(); pendingTouches.Clear(); keys.Clear();
			pendingClick = click = null; pendingLevel = loadedLevel = -1; frame = 0; Quit = false;
			touches = new Touch[0]; Drawn = new List<string>();
			Screen.width = 1024; Screen.height = 768;
			Time.time = 0f; Time.frameCount = 0;
		}

		/// <summary>Makes Random's numbers repeatable from here on: the same seed and input play the same fight.</summary>
		public static void Seed(int seed) { Random.Seed(seed); }

		/// <summary>Registers the next level, index 0 first, with the builder that makes its objects.</summary>
		public static void AddLevel(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }

		internal static int LevelIndex(string name) { return levels.FindIndex(l => l.Key == name); }

		internal static void RequestLevel(int index)
		{
			if (index < 0 || index >= levels.Count) Debug.LogError("Level " + index + " couldn't be loaded");
			else pendingLevel = index;
		}

		/// <summary>Loads a level at once, as at the start of the game.</summary>
		public static void LoadLevel(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.keepOnLoad && (go.transform.parent is null)) DestroyNow(go);
			loadedLevel = index;
			Drawn = new List<string>();
			building = true;
			try { levels[index].Value(); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray()) Wake(go);
		}

		public static void Key(string name) { pendingKeys.Add(name); }

		public static void Click(string text) { pendingClick = text; }

		/// <summary>One finger at a screen point: it begins, is held, then ends at the same place.</summary>
		public static void Tap(float x, float y, float hold)
		{
			Vector2 at = new Vector2(x, y);
			pendingTouches.Enqueue(new[] { new Touch(0, at, TouchPhase.Began) });
			for (int i = 0; i < (int)Math.Round(hold / Step); i++) pendingTouches.Enqueue(new[] { new Touch(0, at, TouchPhase.Stationary) });
			pendingTouches.Enqueue(new[] { new Touch(0, at, TouchPhase.Ended) });
		}

		/// <summary>The touches of one coming frame, for gestures of several fingers.</summary>
		public static void Touches(params Touch[] frameTouches) { pendingTouches.Enqueue(frameTouches); }

		/// <summary>Plays frames for the given time, and always at least one.</summary>
		public static void Wait(float seconds)
		{
			int n = Math.Max(1, (int)Math.Round(seconds / Step));
			for (int i = 0; i < n && !Quit; i++) Frame();
		}

		public static void Frame()
		{
			Time.time = frame * Step;
			Time.frameCount = frame;
			keys = new HashSet<string>(pendingKeys);
			pendingKeys.Clear();
			touches = pendingTouches.Count > 0 ? pendingTouches.Dequeue() : new Touch[0];
			click = pendingClick;
			pendingClick = null;

			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && Runs(b))
				{
					b.started = true;
					if (Call(b, "Start", null, false) is IEnumerator routine) StartCoroutine(b, routine);
				}
			CallAll("Update");
			ResumeCoroutines();
			CallAll("LateUpdate");
			foreach (GameObject go in objects.ToArray())
			{
				Animation a = go.GetComponent<Animation>();
				if (a != null && a.enabled && go.activeInHierarchy) a.Advance(Step);
			}
			TriggerContacts();
			GUI.BeginFrame();
			CallAll("OnGUI");
			Drawn = GUI.EndFrame();

			foreach (var due in timedDestroys.ToArray())
				if (Time.time >= due.Value)
				{
					timedDestroys.Remove(due);
					Destroy(due.Key, 0f);
				}
			frame++;
			if (pendingLevel >= 0)
			{
				int index = pendingLevel;
				pendingLevel = -1;
				LoadLevel(index);
			}
		}

		/// <summary>One of the frame's calls, on every started script of an active object, in the order they were added.</summary>
		static void CallAll(string methodName)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Runs(b)) Call(b, methodName, null, false);
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>Awake, then the script's Main, for each script of an active object not yet woken.</summary>
		internal static void Wake(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			go.awoken = true;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake", null, false);
					Call(b, "Main", null, false);
				}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj is null || obj.destroyed) return;
			if (t > 0f) { timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); return; }
			if (obj is GameObject go) DestroyNow(go);
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour b) { behaviours.Remove(b); coroutines.RemoveAll(co => co.owner == b); }
			}
			else obj.destroyed = true;
		}

		static void DestroyNow(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			behaviours.RemoveAll(b => b.gameObject == null);
			coroutines.RemoveAll(co => co.owner.destroyed);
			go.transform.parent?.children.Remove(go.transform);
		}

		/// <summary>Coroutines stop with their object: every one whose object is now inactive.</summary>
		internal static void StopInactiveCoroutines()
		{
			coroutines.RemoveAll(co => !co.owner.gameObject.activeInHierarchy);
		}

		/// <summary>A copy of an object, its components and its children, not yet woken.</summary>
		internal static GameObject Copy(GameObject source, Transform parent, string name)
		{
			GameObject copy = new GameObject(name);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component part = (Component)c.ShallowCopy();
				part.owner = copy;
				copy.components.Add(part);
				if (part is MonoBehaviour b) { b.awoken = b.started = false; behaviours.Add(b); }
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform, child.name);
			return copy;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = owner };
			Resume(co);
			return co;
		}

		// A coroutine that yields goes to the end of the list, so those due in one frame resume in
		// the order in which they began their waits. One that yields another coroutine waits for it
		// to end.
		static void Resume(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); return; }
			if (!more) return;
			co.awaited = co.routine.Current as Coroutine;
			if (co.routine.Current is WaitForSeconds wait) { co.wakeTime = Time.time + wait.seconds; co.wakeFrame = frame; }
			else { co.wakeTime = Time.time; co.wakeFrame = frame + 1; }
			coroutines.Add(co);
		}

		static void ResumeCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (coroutines.Contains(co) && Time.time >= co.wakeTime && frame >= co.wakeFrame && !coroutines.Contains(co.awaited))
				{
					coroutines.Remove(co);
					Resume(co);
				}
		}

		/// <summary>SendMessage: every method of that name on the object's scripts, public or not.</summary>
		internal static void Send(GameObject go, string methodName, object value, bool hasValue)
		{
			if (!go.activeInHierarchy) return;
			bool taken = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || Method(b.GetType(), methodName, hasValue) == null) continue;
				taken = true;
				try
				{
					if (Invoke(b, methodName, value, hasValue) is IEnumerator routine) StartCoroutine(b, routine);
				}
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
			if (!taken) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + go.name + ")");
		}

		static object Invoke(MonoBehaviour b, string methodName, object value, bool hasValue)
		{
			MethodInfo m = Method(b.GetType(), methodName, hasValue);
			if (m == null) return null;
			return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		/// <summary>A call from the engine: an exception is written out and the frame goes on.</summary>
		static object Call(MonoBehaviour b, string methodName, object value, bool hasValue)
		{
			try { return Invoke(b, methodName, value, hasValue); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return null;
		}

		static void Report(Exception e)
		{
			string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at);
		}

		static MethodInfo Method(Type type, string methodName, bool hasValue)
		{
			var key = (type, methodName, hasValue);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo[] named = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == methodName && m.GetParameters().Length <= 1).ToArray();
				found = named.FirstOrDefault(m => m.GetParameters().Length == (hasValue ? 1 : 0)) ?? named.FirstOrDefault();
			}
			methods[key] = found;
			return found;
		}

		static void TriggerContacts()
		{
			List<Collider> live = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is SphereCollider s && s.enabled) live.Add(s);
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					SphereCollider a = (SphereCollider)live[i], b = (SphereCollider)live[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					if ((a.transform.position - b.transform.position).magnitude > a.radius + b.radius) continue;
					touching.Add((a, b));
					if (!contacts.Contains((a, b))) entered.Add((a, b));
				}
			contacts.Clear();
			contacts.UnionWith(touching);
			foreach (var (a, b) in entered)
			{
				if (!a.enabled || !b.enabled) continue;
				SendTrigger(a.gameObject, b);
				SendTrigger(b.gameObject, a);
			}
		}

		static void SendTrigger(GameObject go, Collider other)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) Call(b, "OnTriggerEnter", other, true);
		}

		/// <summary>The picture of the last frame, as the start prints it.</summary>
		public static string Picture()
		{
			StringBuilder p = new StringBuilder();
			p.AppendLine("level " + LevelName + "  time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
			List<string> cameras = new List<string>(), clips = new List<string>(), textures = new List<string>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				Camera cam = go.GetComponent<Camera>();
				if (cam != null && cam.enabled) cameras.Add(go.name);
				Animation a = go.GetComponent<Animation>();
				if (a != null && a.playing != null) clips.Add(go.name + ": " + a.playing.name);
				GUITexture t = go.GetComponent<GUITexture>();
				if (t != null && t.enabled) textures.Add(go.name + " " + Format(t.ScreenRect()));
			}
			p.AppendLine("cameras: " + string.Join(", ", cameras));
			p.AppendLine("playing: " + string.Join(", ", clips));
			p.AppendLine("textures: " + string.Join(", ", textures));
			foreach (string line in Drawn) p.AppendLine(line);
			return p.ToString();
		}

		internal static string Format(Rect r)
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0},{1:0} {2:0}x{3:0})", r.x, r.y, r.width, r.height);
		}
	}
}

// Stand-in for the Unity engine: its value types and static services (time, random numbers,
// screen, application, input, immediate-mode GUI) as the scripts use them. Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		internal Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this * (1f / m) : zero; } }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		/// <summary>The rotation whose forward (z) axis points along forward, with y kept up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			if (f.magnitude == 0f) return identity;
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			if (r.magnitude == 0f) r = new Vector3(1f, 0f, 0f);
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0f)
			{
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
				return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
				return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, 0.25f * t, (r.y - u.x) / t);
		}

		/// <summary>Spherical interpolation from a to b, t clamped to 0..1.</summary>
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Max(0f, Math.Min(1f, t));
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0f) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
			float wa, wb;
			if (dot > 0.9995f) { wa = 1f - t; wb = t; }
			else
			{
				double theta = Math.Acos(dot), sin = Math.Sin(theta);
				wa = (float)(Math.Sin((1 - t) * theta) / sin);
				wb = (float)(Math.Sin(t * theta) / sin);
			}
			Quaternion q = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
	}

	public static class Mathf
	{
		public static float Acos(float f) { return (float)Math.Acos(f); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random source = new System.Random();

		internal static void Seed(int seed) { source = new System.Random(seed); }

		/// <summary>From min to max, max excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.Step; } }
		public static int frameCount { get; internal set; }
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;

		/// <summary>
		/// This stub always returns one fixed 1024 by 768 entry, unlike Unity, which lists the
		/// display's supported modes.
		/// </summary>
		public static Resolution[] resolutions { get { return new[] { new Resolution { width = 1024, height = 768 } }; } }

		/// <summary>
		/// This stub ignores the fullscreen argument and changes width and height at once, unlike
		/// Unity, which applies the switch only when the current frame finishes.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		/// <summary>The level loads at the end of this frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLevel(Engine.LevelIndex(name)); }

		public static void LoadLevel(int index) { Engine.RequestLevel(index); }

		public static void Quit() { Engine.Quit = true; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Touch(int fingerId, Vector2 position, TouchPhase phase) { this.fingerId = fingerId; this.position = position; this.phase = phase; }
		public int fingerId { get; }
		public Vector2 position { get; }
		public TouchPhase phase { get; }
	}

	public static class Input
	{
		/// <summary>True in the frame in which the key was given.</summary>
		public static bool GetKeyDown(string name) { return Engine.keys.Contains(name); }
		public static int touchCount { get { return Engine.touches.Length; } }
		public static Touch[] touches { get { return (Touch[])Engine.touches.Clone(); } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
	}

	public sealed class GUISkin : Object { }

	public sealed class GUIStyle { }

	/// <summary>Records what OnGUI draws in a frame; a button is true in the frame its text is clicked.</summary>
	public static class GUI
	{
		static List<string> drawn = new List<string>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		public static GUISkin skin { get; set; }

		internal static void BeginFrame() { drawn = new List<string>(); groups.Clear(); }

		internal static List<string> EndFrame() { return drawn; }

		static void Record(string kind, Rect r, string text)
		{
			Vector2 at = groups.Count > 0 ? groups.Peek() : new Vector2(0f, 0f);
			drawn.Add(kind + " " + Engine.Format(new Rect(r.x + at.x, r.y + at.y, r.width, r.height)) + " " + text);
		}

		public static void BeginGroup(Rect position)
		{
			Vector2 at = groups.Count > 0 ? groups.Peek() : new Vector2(0f, 0f);
			groups.Push(new Vector2(at.x + position.x, at.y + position.y));
		}

		public static void EndGroup() { groups.Pop(); }

		public static void Label(Rect position, string text) { Record("label", position, text); }

		/// <summary>
		/// This stub ignores the style and records the label just as the plain overload does,
		/// unlike Unity, which draws the label with that style.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, text); }

		public static void Box(Rect position, string text) { Record("box", position, text); }

		/// <summary>
		/// Both texts are trimmed before they are compared, so a button drawn as "Quit the Game "
		/// answers a click on "Quit the Game". The rectangle is never tested against a pointer,
		/// unlike Unity, which decides a click by where the pointer is.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			Record("button", position, text);
			return Engine.click != null && Engine.click.Trim() == text.Trim();
		}
	}
}

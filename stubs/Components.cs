// Stand-in for the Unity engine: the built-in components that the scripts use (animation, audio,
// colliders, cameras, renderers, GUI textures, particles). No sound, no picture: each keeps the state
// that the scripts set and read, and animation moves the transforms that a clip's curves name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public float length = 1f;
		internal readonly List<(string path, string property, AnimationCurve curve)> curves = new List<(string, string, AnimationCurve)>();

		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		/// <summary>A curve for one axis of a child's localPosition: "localPosition.x", ".y" or ".z".</summary>
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			curves.Add((relativePath, propertyName, curve));
		}
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	/// <summary>Straight lines between its keys.</summary>
	public sealed class AnimationCurve
	{
		readonly Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public float Evaluate(float time)
		{
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1], b = keys[i];
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			return keys[keys.Length - 1].value;
		}
	}

	public sealed class AnimationState
	{
		public float speed = 1f;
		public float normalizedTime;
		internal AnimationClip clip;
	}

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal AnimationClip playing;
		float elapsed;

		/// <summary>The default clip, played by Play().</summary>
		public AnimationClip clip;

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }

		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }

		public bool isPlaying { get { return playing != null; } }

		public bool Play() { return Play(clip.name); }

		/// <summary>Plays a clip once from its normalizedTime; a clip already playing goes on.</summary>
		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null)
			{
				Debug.LogError("The animation state " + name + " could not be played because it couldn't be found! (" + gameObject.name + ")");
				return false;
			}
			if (playing == state.clip) return true;
			Stop();
			playing = state.clip;
			elapsed = state.normalizedTime * playing.length;
			return true;
		}

		/// <summary>A stopped clip leaves its curves where they end.</summary>
		public void Stop()
		{
			if (playing == null) return;
			AnimationState state = this[playing.name];
			Sample(state.speed < 0 ? 0f : playing.length);
			state.normalizedTime = 0f;
			playing = null;
		}

		public void Stop(string name)
		{
			if (playing != null && playing.name == name) Stop();
		}

		internal void Advance(float dt)
		{
			if (playing == null) return;
			AnimationState state = this[playing.name];
			elapsed += dt * state.speed;
			if (elapsed >= playing.length || elapsed <= 0f) Stop();
			else
			{
				state.normalizedTime = elapsed / playing.length;
				Sample(elapsed);
			}
		}

		void Sample(float time)
		{
			foreach (var (path, property, curve) in playing.curves)
			{
				Transform part = transform;
				foreach (string step in path.Split('/')) part = part.children.Find(c => c.name == step);
				Vector3 p = part.localPosition;
				float v = curve.Evaluate(time);
				if (property.EndsWith(".x")) p.x = v;
				else if (property.EndsWith(".y")) p.y = v;
				else p.z = v;
				part.localPosition = p;
			}
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public float volume = 1f;
		float startTime = -1f;

		public bool isPlaying { get { return startTime >= 0f && Time.time >= startTime; } }

		public void Play() { startTime = Time.time; }

		public void PlayDelayed(float delay) { startTime = Time.time + delay; }

		public void Stop() { startTime = -1f; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public sealed class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public sealed class CharacterController : Collider { }

	public sealed class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public sealed class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
	}

	public class Texture : Object { }

	public sealed class Texture2D : Texture { }

	public sealed class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public sealed class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUIElement : Behaviour
	{
		/// <summary>True for an enabled element whose screen rectangle holds the point.</summary>
		public bool HitTest(Vector2 screenPosition)
		{
			return enabled && gameObject.activeInHierarchy && this is GUITexture t && t.ScreenRect().Contains(screenPosition);
		}
	}

	public sealed class GUITexture : GUIElement
	{
		public Rect pixelInset;

		/// <summary>Its transform's position as a viewport point, times the screen size, plus pixelInset.</summary>
		internal Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }

		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}
}

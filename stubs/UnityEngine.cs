// Stand-in for the Unity engine: the members that the game calls, and
// Time.PlayFrame, one frame of the player's loop. One scene per process.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object reads as false.
		public static implicit operator bool (Object obj) => obj != null && !obj.destroyed;

		/// <summary>
		/// This takes effect at once and only marks the object. Unity destroys at the end of the
		/// frame, and a destroyed component stops running there, whereas here PlayFrame checks only
		/// the GameObject's mark.
		/// </summary>
		public static void Destroy (Object obj) => obj.destroyed = true;
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				MonoBehaviour.scene.Add(behaviour);
			component.Call("Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component => components.Find(c => c is T) as T;

		/// <summary>
		/// This only sets the flag, so PlayFrame still starts and updates behaviours on inactive
		/// objects, whereas Unity runs neither on them.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		public void SendMessage (string methodName, object value)
		{
			foreach (var component in components)
				component.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();

		internal void Call (string methodName, params object[] args) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class MonoBehaviour : Component
	{
		internal static readonly List<MonoBehaviour> scene = new();
		internal bool started;
	}

	// No hierarchy: local and world are the same.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localPosition { get => position; set => position = value; }
		/// <summary>
		/// The angles read back exactly as they were set, negatives included, whereas Unity returns
		/// each angle in the range 0 to 360.
		/// </summary>
		public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	}

	public class Collider : Component { public bool enabled = true; }
	public class Rigidbody : Component { public bool useGravity = true; }

	public class Camera : Component
	{
		public static Camera main { get; private set; }
		public float aspect;

		/// <summary>
		/// Camera.main is whichever camera was constructed last, whereas Unity returns the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public Camera () => main = this;
	}

	public class Animator : Component
	{
		public readonly List<string> triggers = new();

		public void SetTrigger (string name) => triggers.Add(name);
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public readonly List<AudioClip> played = new();

		public void Play () => played.Add(clip);
		public void PlayOneShot (AudioClip clip) => played.Add(clip);
	}

	public record struct Vector3 (float x, float y, float z)
	{
		public static Vector3 back => new Vector3(0, 0, -1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * t;

		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public record struct Quaternion (Vector3 eulerAngles)
	{
		public static Quaternion Euler (Vector3 euler) => new Quaternion(euler);
	}

	public record struct Color (float r, float g, float b)
	{
		public static Color green => new Color(0, 1, 0);
		public static Color Lerp (Color a, Color b, float t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t);
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public static class Random
	{
		static System.Random generator = new();

		public static void InitState (int seed) => generator = new System.Random(seed);
		public static int Range (int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }

		// One frame: Start on each live behaviour not yet started, then Update on each.
		public static void PlayFrame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach (var behaviour in MonoBehaviour.scene.ToArray())
				if (!behaviour.gameObject.destroyed && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			foreach (var behaviour in MonoBehaviour.scene.ToArray())
				if (!behaviour.gameObject.destroyed)
					behaviour.Call("Update");
		}
	}

	public class SpaceAttribute : Attribute { public SpaceAttribute (float height) { } }
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class HideInInspectorAttribute : Attribute { }
}

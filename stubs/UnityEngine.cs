// A plain stand-in for the Unity engine: only what src/ and example/ call. It draws nothing and simulates no physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { Space, Escape, T, LeftArrow, RightArrow }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => $"({x:F2}, {y:F2})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public static class Mathf
	{
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
	}

	public static class Random
	{
		static System.Random r = new System.Random();
		public static float value => (float)r.NextDouble();
	}

	public static class Time
	{
		/// <summary>
		/// Here deltaTime is a fixed sixtieth of a second, unlike Unity, where it is the measured
		/// frame time.
		/// </summary>
		public static float deltaTime = 1 / 60f, time;
	}

	public static class Application
	{
		public static bool hasQuit;
		public static void Quit() { Console.WriteLine("quit"); hasQuit = true; }
	}

	public static class Input
	{
		static HashSet<KeyCode> now = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
		// Says which keys are held in the coming frame.
		public static void Hold(IEnumerable<KeyCode> keys) => now = new HashSet<KeyCode>(keys);
		internal static void Next() { last = now; now = new HashSet<KeyCode>(); }
		public static bool GetKey(KeyCode k) => now.Contains(k);
		public static bool GetKeyDown(KeyCode k) => now.Contains(k) && !last.Contains(k);
		public static bool GetKeyUp(KeyCode k) => !now.Contains(k) && last.Contains(k);
		/// <summary>
		/// This stub ignores the axis name and returns exactly -1, 0 or 1 from the arrow keys,
		/// unlike Unity, which smooths keyboard axes.
		/// </summary>
		public static float GetAxis(string axis) => (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
	}

	public class Object
	{
		public string name;

		// Calls the named method, private ones too, when the target has it.
		internal static void Call(object target, string method, object value = null)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Component
		{
			var from = original.gameObject;
			// The copy keeps the original's name, unlike Unity, which adds "(Clone)".
			var copy = new GameObject(from.name) { tag = from.tag };
			foreach (var c in from.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.SetParent(parent);
			copy.transform.position = position;
			return copy.GetComponent<T>();
		}

		public static void Destroy(Object obj)
		{
			// The object leaves Live at once and a component passed in removes nothing, unlike
			// Unity, which destroys either one after the current update.
			GameObject.Live.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		// The live objects of the scene.
		public static List<GameObject> Live = new List<GameObject>();
		public string tag = "Untagged";
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Live.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject FindWithTag(string tag) => Live.Find(g => g.tag == tag);

		/// <summary>
		/// A message that no component has is silently ignored, unlike Unity's default, which logs
		/// an error.
		/// </summary>
		public void SendMessage(string method, object value = null)
		{
			foreach (var c in components.ToList())
			{
				Call(c, method, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void SetParent(Transform p)
		{
			var world = position;
			parent = p;
			position = world;
		}
	}

	public class MonoBehaviour : Component
	{
		class Due
		{
			public MonoBehaviour by;
			public string method;
			public float at, every;
		}

		static List<Due> invokes = new List<Due>();
		bool started;

		public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);
		public void InvokeRepeating(string method, float time, float every) => invokes.Add(new Due { by = this, method = method, at = Time.time + time, every = every });
		public void CancelInvoke(string method) => invokes.RemoveAll(d => d.by == this && d.method == method);

		// One frame of the player loop.
		public static void Frame()
		{
			var all = GameObject.Live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			var fresh = all.Where(b => !b.started).ToList();
			fresh.ForEach(b => b.started = true);
			// Awake runs in the first frame after an object appears, unlike Unity, which calls it
			// as the object is created.
			Run(fresh, "Awake");
			Run(fresh, "Start");
			Run(all, "FixedUpdate");
			Run(all, "Update");
			foreach (var d in invokes.Where(d => d.at <= Time.time).ToList())
			{
				if (!invokes.Remove(d) || !GameObject.Live.Contains(d.by.gameObject)) continue;
				if (d.every > 0)
				{
					d.at += d.every;
					invokes.Add(d);
				}
				Call(d.by, d.method);
			}
			Time.time += Time.deltaTime;
			Input.Next();
			SceneManagement.SceneManager.Load();
		}

		static void Run(List<MonoBehaviour> behaviours, string method)
		{
			foreach (var b in behaviours.Where(b => GameObject.Live.Contains(b.gameObject)))
			{
				Call(b, method);
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
		/// <summary>
		/// The force is added straight to velocity, unlike Unity, which scales it by mass and the
		/// physics step.
		/// </summary>
		public void AddForce(Vector2 force) => velocity += force;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// This stub prints the clip name instead of playing the sound.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The start builds the scene of each index.
		public static Action<int> Builder;

		static int? next;

		public static void LoadScene(int index)
		{
			Console.WriteLine("scene " + index);
			next = index;
		}

		// The scene asked for loads at the end of the frame.
		internal static void Load()
		{
			if (next is int index)
			{
				next = null;
				GameObject.Live.Clear();
				Builder(index);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
	}
}

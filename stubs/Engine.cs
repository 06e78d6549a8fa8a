// Stand-in for the Unity engine (not Unity itself): game objects, components and the frame loop,
// with only the members that the scripts call, plus Host, the host-side entry that plays a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		/// <summary>
		/// Only a null reference gives false here; in Unity a destroyed component also converts to
		/// false.
		/// </summary>
		public static implicit operator bool(Component c) { return !ReferenceEquals(c, null); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; if (gameObject != null) Host.Refresh(gameObject); } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, running;

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(Tuple.Create(this, methodName, Host.clock + time));
		}
	}

	public class GameObject
	{
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Host.Refresh(this);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Host.Refresh(this);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
			{
				var m = b.GetType().GetMethod(methodName, Host.Flags);
				// A component without the method is skipped silently; Unity's SendMessage with
				// this overload logs an error when no component has it.
				if (m == null) continue;
				var result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
				if (result is IEnumerator routine && routine.MoveNext()) Host.coroutines.Add(routine);
			}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			// Only parent positions are added, so a parent's rotation and scale have no effect,
			// unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// localPosition is kept, so the world position moves with the new parent; Unity's
				// parent setter keeps the world position instead.
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				Host.Refresh(gameObject);
			}
		}

		public Transform GetChild(int index) { return children[index]; }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1080 x 1920 screen; Unity reports the device's actual size.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Input
	{
		public static int touchCount { get { return Host.touches.Count; } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get; internal set; }
		public float orthographicSize = 5;

		/// <summary>
		/// The first camera made becomes main; Unity's Camera.main is the first enabled camera
		/// tagged MainCamera.
		/// </summary>
		public Camera() { if (main == null) main = this; }

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(Screen.width / 2f + (p.x - c.x) / UnitsPerPixel, Screen.height / 2f + (p.y - c.y) / UnitsPerPixel, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool OverlapPoint(Vector2 point)
		{
			return enabled && gameObject.activeInHierarchy && Contains(point);
		}

		protected virtual bool Contains(Vector2 point) { return false; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		protected override bool Contains(Vector2 point)
		{
			var c = transform.position;
			// Offset, scale and rotation are ignored, unlike Unity's box collider.
			return Math.Abs(point.x - c.x) <= size.x / 2 && Math.Abs(point.y - c.y) <= size.y / 2;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component { }

	public class ParticleEmitter : Component { }

	public class Animator : Behaviour
	{
		// Host-side: the state last played, for a host to read.
		public string playedState;

		/// <summary>
		/// Only records the name; no animation runs, unlike Unity.
		/// </summary>
		public void Play(string stateName) { playedState = stateName; }
	}

	/// <summary>
	/// Host-side entry (not Unity API): plays frames and touches on the objects of one scene.
	/// </summary>
	public static class Host
	{
		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<IEnumerator> coroutines = new List<IEnumerator>();
		internal static List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
		internal static List<Touch> touches = new List<Touch>();
		static List<Touch> nextTouches = new List<Touch>();
		internal static double clock;

		/// <summary>Forgets every object, touch, coroutine and pending Invoke, and the ads' state.</summary>
		public static void NewScene()
		{
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			touches.Clear();
			nextTouches.Clear();
			Camera.main = null;
			ChartboostSDK.Chartboost.Reset();
		}

		/// <summary>Gives the next frame a touch.</summary>
		public static void GiveTouch(Vector2 position, TouchPhase phase)
		{
			nextTouches.Add(new Touch { position = position, phase = phase });
		}

		/// <summary>Taps the object: a touch begins over its position, and a frame later it ends.</summary>
		public static void Tap(GameObject target)
		{
			var at = Camera.main.WorldToScreenPoint(target.transform.position);
			GiveTouch(at, TouchPhase.Began);
			Step();
			GiveTouch(at, TouchPhase.Ended);
			Step();
		}

		/// <summary>Plays one frame: Start, Update, coroutines, then the Invokes that are due.</summary>
		public static void Step(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime;
			clock += deltaTime;
			touches = nextTouches;
			nextTouches = new List<Touch>();
			var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in live)
				if (b.running && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (var b in live)
				if (b.running) Call(b, "Update");
			foreach (var routine in coroutines.ToList())
				if (!routine.MoveNext()) coroutines.Remove(routine);
			foreach (var due in invokes.Where(i => i.Item3 <= clock + 1e-6).ToList())
			{
				invokes.Remove(due);
				Call(due.Item1, due.Item2);
			}
		}

		internal static void Refresh(GameObject go)
		{
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (go.activeInHierarchy && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				bool running = go.activeInHierarchy && b.enabled;
				if (running != b.running)
				{
					b.running = running;
					Call(b, running ? "OnEnable" : "OnDisable");
				}
			}
			foreach (var child in go.transform.children.ToList()) Refresh(child.gameObject);
		}

		static void Call(MonoBehaviour b, string methodName)
		{
			b.GetType().GetMethod(methodName, Flags, null, Type.EmptyTypes, null)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}

// Stand-in for the Unity engine, which hosts these scripts and is not rebuilt: only the members the
// scripts call, doing what they need of them. No rendering, gravity or collisions. Members marked
// "stand-in only" are not Unity's: they do the host's part (the scene, the frame, the device).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool(Object o) => o != null;

		/// <summary>
		/// Unlike Unity, which clones the whole hierarchy with its children, this copies only the
		/// source object's own components, each a member-wise copy whose reference fields still
		/// point at the original's objects.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
			foreach (var c in Engine.scene.Where(c => c.gameObject == source && !(c is Transform)).ToArray())
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour m) m.stage = 0;
				Engine.scene.Add(k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		internal bool live => activeSelf && (!transform.parent || transform.parent.gameObject.live);

		// Used by the start, as the scene's own objects are built.
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			Engine.scene.Add(c);
			return c;
		}

		/// <summary>
		/// Unity also sends OnEnable when an object becomes active; this stub sends only OnDisable
		/// when scripts leave play.
		/// </summary>
		public void SetActive(bool value) => Engine.Disabling(() => activeSelf = value);

		public Component GetComponent(Type type) => Engine.scene.Find(c => c.gameObject == this && type.IsInstanceOfType(c));

		/// <summary>
		/// Where no script has the method, Unity logs an error; this stub writes the same words to
		/// standard output.
		/// </summary>
		public void SendMessage(string methodName)
		{
			var receivers = Engine.scene.OfType<MonoBehaviour>().Where(m => m.gameObject == this).ToArray();
			if (receivers.Count(m => Engine.Call(m, methodName)) == 0)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		static IEnumerable<GameObject> Live() => Engine.scene.OfType<Transform>().Select(t => t.gameObject).Where(g => g.live);

		public static GameObject Find(string name) => Live().FirstOrDefault(g => g.name == name);

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Live().FirstOrDefault(g => g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Animation animation => (Animation)GetComponent(typeof(Animation));

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		public Transform parent;
		public Quaternion rotation;
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			// Unity applies the parent's rotation and scale here; this stub only adds the parent's
			// position.
			get => parent ? parent.position + localPosition : localPosition;
			set => localPosition = parent ? value - parent.position : value;
		}

		public Transform root => parent ? parent.root : this;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal int stage; // 0 new, 1 awake, 2 started

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add(c);
			Engine.Step(c);
			return c;
		}

		public static void print(object message) => Console.WriteLine(message);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wake;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;

		/// <summary>
		/// Unlike Unity, the force changes velocity at once rather than in the physics step, and
		/// the position is ignored, so no torque arises.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) =>
			velocity += (mode == ForceMode.Force ? force / mass : force) * Engine.step;

		/// <summary>
		/// Unity adds the spin about the centre of mass; this stub returns the body's velocity for
		/// every point.
		/// </summary>
		public Vector3 GetPointVelocity(Vector3 worldPoint) => velocity;
	}

	public enum ForceMode { Force, Acceleration }

	public class Collider : Component
	{
		public bool isTrigger;
		public PhysicMaterial material;
		public Vector3 size = new Vector3(1f, 1f, 1f); // stand-in only: the box its bounds fill

		public Bounds bounds => new Bounds(transform.position, size);

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (var t = transform; t; t = t.parent)
				{
					var body = (Rigidbody)t.GetComponent(typeof(Rigidbody));
					if (body) return body;
				}
				return null;
			}
		}
	}

	public class WheelCollider : Collider
	{
		public float steerAngle;
	}

	public class CapsuleCollider : Collider
	{
	}

	public class PhysicMaterial : Object
	{
		public float dynamicFriction, staticFriction, dynamicFriction2, staticFriction2, bounciness;
		public Vector3 frictionDirection2;
		public PhysicMaterialCombine frictionCombine, bounceCombine;
	}

	public enum PhysicMaterialCombine { Average, Minimum }

	public class Animation : Behaviour
	{
		public string playing; // stand-in only: the clip that plays, or null

		public void Play(string animation, PlayMode mode) => playing = animation;

		public void Stop() => playing = null;
	}

	public enum PlayMode { StopAll }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right => new Vector3(1f, 0f, 0f);
		public float sqrMagnitude => Dot(this, this);
		public Vector3 normalized => sqrMagnitude > 1e-10f ? this / (float)Math.Sqrt(sqrMagnitude) : default;

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public bool Intersects(Bounds b) =>
			Math.Abs(center.x - b.center.x) * 2 <= size.x + b.size.x &&
			Math.Abs(center.y - b.center.y) * 2 <= size.y + b.size.y &&
			Math.Abs(center.z - b.center.z) * 2 <= size.z + b.size.z;
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float timeSinceLevelLoad;
	}

	public static class Input
	{
		// stand-in only: the device. Keys pressed this frame; buttons (held when not 0) and axes.
		public static readonly HashSet<string> keysDown = new HashSet<string>();
		public static readonly Dictionary<string, float> held = new Dictionary<string, float>();

		public static bool GetKeyDown(string name) => keysDown.Contains(name);

		public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0f;

		public static float GetAxis(string axisName) => held.TryGetValue(axisName, out var value) ? value : 0f;
	}

	public static class Screen
	{
		public static bool showCursor, lockCursor;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Application
	{
		public static int levelCount, loadedLevel; // set by the start

		public static void LoadLevel(int index) => Engine.load = index;
	}

	/// <summary>
	/// Kept in memory only and cleared by Engine.NewScene, whereas Unity saves these between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	// Stand-in only: the host's scene and frame loop.
	public static class Engine
	{
		public const float frameLength = 0.02f;
		internal static readonly List<Component> scene = new List<Component>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static int load = -1;
		internal static float step => frameLength * Time.timeScale;

		// Begins an empty scene with no time, input or saved values.
		public static void NewScene()
		{
			EmptyScene();
			Input.keysDown.Clear();
			Input.held.Clear();
			PlayerPrefs.ints.Clear();
			Time.timeScale = 1f;
		}

		// What a level load ends: the scene's objects, their coroutines and the level's time.
		static void EmptyScene()
		{
			Disabling(scene.Clear);
			routines.Clear();
			Time.timeSinceLevelLoad = 0f;
			load = -1;
		}

		// Runs one frame; true when a level was loaded at its end.
		public static bool Frame()
		{
			foreach (var m in Scripts(0))
			{
				m.stage = 1;
				Call(m, "Awake");
				Call(m, "Main");
			}
			foreach (var m in Scripts(1))
			{
				m.stage = 2;
				Call(m, "Start");
			}
			Each("FixedUpdate");
			var colliders = scene.OfType<Collider>().Where(c => c.gameObject.live).ToArray();
			foreach (var trigger in colliders.Where(c => c.isTrigger))
				foreach (var other in colliders.Where(c => !c.isTrigger && c.bounds.Intersects(trigger.bounds)))
					foreach (var m in Scripts(2).Where(m => m.gameObject == trigger.gameObject))
						Call(m, "OnTriggerStay", other);
			foreach (var body in scene.OfType<Rigidbody>().Where(r => r.gameObject.live).ToArray())
				body.transform.position += body.velocity * step;
			Each("Update");
			foreach (var c in routines.ToArray())
				if (!c.owner.gameObject.live) routines.Remove(c);
				else if (c.wake <= Time.timeSinceLevelLoad) Step(c);
			Each("OnGUI");
			Time.timeSinceLevelLoad += step;
			Input.keysDown.Clear();
			if (load < 0) return false;
			Application.loadedLevel = load;
			EmptyScene();
			return true;
		}

		// Sends OnDisable to the scripts in play that a change takes out of it.
		internal static void Disabling(Action change)
		{
			var before = Scripts(1).Concat(Scripts(2)).ToArray();
			change();
			foreach (var m in before.Where(m => !scene.Contains(m) || !m.gameObject.live)) Call(m, "OnDisable");
		}

		static MonoBehaviour[] Scripts(int stage) =>
			scene.OfType<MonoBehaviour>().Where(m => m.stage == stage && m.enabled && m.gameObject.live).ToArray();

		static void Each(string method)
		{
			foreach (var m in Scripts(2)) Call(m, method);
		}

		// Calls a script's method by name, private ones too; an exception is logged and play goes on.
		internal static bool Call(MonoBehaviour m, string method, params object[] args)
		{
			var f = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f == null) return false;
			try
			{
				f.Invoke(m, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
			return true;
		}

		internal static void Step(Coroutine c)
		{
			if (!c.routine.MoveNext()) routines.Remove(c);
			else c.wake = Time.timeSinceLevelLoad + (c.routine.Current is WaitForSeconds w ? w.seconds : 0f);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

// Stand-in for the game engine: its game objects, components and frame loop, so that the
// scripts run without the engine. It draws nothing and simulates no physics: a host builds
// the objects, fills their fields and calls Engine.Frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Finds an active object by name, as the engine does.
		/// </summary>
		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(g => g.activeSelf && g.name == name);
		}

		// Host side: what the engine does when it loads a scene or a script is added.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the named method, private ones too, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				script.Call(methodName, value);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.pending.Add(new Engine.Call(this, methodName, Engine.clock + time));
		}

		internal void Call(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 eulerAngles { get { return rotation.Angles(); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = (float)System.Math.Atan2(d.x, d.z) * Mathf.Rad2Deg;
			float pitch = (float)System.Math.Atan2(-d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			rotation = Quaternion.Euler(pitch, yaw, 0);
		}
	}

	/// <summary>
	/// Host side: the engine's own part. A new empty scene, and one frame for the scripts of
	/// the active objects.
	/// </summary>
	public static class Engine
	{
		internal record Call(MonoBehaviour Script, string Method, float Due);
		internal static List<Call> pending = new List<Call>();
		internal static float clock;

		public static void NewScene()
		{
			GameObject.all.Clear();
			pending.Clear();
			Time.timeScale = 1;
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			List<MonoBehaviour> scripts = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeSelf && !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			if (Time.timeScale != 0)
			{
				Run(scripts, "FixedUpdate");
			}
			Run(scripts, "Update");
			Run(scripts, "LateUpdate");
			clock += Time.deltaTime;
			foreach (Call due in pending.Where(c => c.Due <= clock).ToList())
			{
				pending.Remove(due);
				due.Script.Call(due.Method);
			}
			Input.keysDown.Clear();
			Input.touches.Clear();
		}

		static void Run(List<MonoBehaviour> scripts, string methodName)
		{
			foreach (MonoBehaviour script in scripts.Where(s => s.started && s.gameObject.activeSelf))
			{
				script.Call(methodName);
			}
		}
	}
}

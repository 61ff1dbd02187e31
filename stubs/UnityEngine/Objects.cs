// Stand-in for the Unity engine: the objects of a scene and their lifecycle, with only the members
// that the game's scripts call. Engine is the host's entry: it plays one frame or empties the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object o) => (object) o != null;

		// Copies a prefab object into the scene and wakes the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject) original;
			// The copy is always activated and woken here, even from an inactive prefab, unlike
			// Unity, where a copy keeps the original's active state.
			GameObject copy = new GameObject (prefab.name + "(Clone)") { tag = prefab.tag, active = false };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in prefab.components)
			{
				Component field_copy = (Component) c.MemberwiseClone ();
				field_copy.gameObject = copy;
				copy.components.Add (field_copy);
			}
			copy.SetActive (true);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		internal bool live => awake && enabled && gameObject.active;

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				Engine.routines.Add (routine);
		}

		public static void print (object message) => Console.WriteLine (message);

		// Found by name, private ones too, as Unity finds them.
		internal void call (string method, object value = null)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform = new Transform ();

		public GameObject (string name)
		{
			this.name = name;
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			if (active)
				wake (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Deactivating calls no OnDisable in this stub, unlike Unity.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was = active;
			active = value;
			if (value && !was)
				components.ToList ().ForEach (wake);
		}

		static void wake (Component c)
		{
			if (c is MonoBehaviour b)
			{
				if (!b.awake)
				{
					b.awake = true;
					b.call ("Awake");
				}
				if (b.enabled)
					b.call ("OnEnable");
			}
		}

		public void SendMessage (string method, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.call (method, value);
		}

		/// <summary>
		/// Any tag, defined or not, gives null when no active object has it, unlike Unity, which
		/// throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => scene.FirstOrDefault (g => g.active && g.tag == tag);
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
	}

	public class Light : Behaviour
	{
		public Color color;
	}

	public class Material : Object { }

	public class Texture2D : Object { }

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	public static class Engine
	{
		internal static List<IEnumerator> routines = new List<IEnumerator> ();

		// One frame with this input: Start where due, Update, the coroutines' next step, then OnGUI.
		public static void Frame (bool mouse_up = false, params Touch[] touches)
		{
			Input.touches = touches;
			Input.mouse_up = mouse_up;
			List<MonoBehaviour> all = GameObject.scene.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in all.Where (b => b.live && !b.started))
			{
				b.started = true;
				b.call ("Start");
			}
			foreach (MonoBehaviour b in all.Where (b => b.live))
				b.call ("Update");
			foreach (IEnumerator r in routines.ToList ())
				if (!r.MoveNext ())
					routines.Remove (r);
			foreach (MonoBehaviour b in all.Where (b => b.live))
			{
				GUI.matrix = Matrix4x4.identity;
				// OnGUI is called once per frame here, unlike Unity, which calls it at least for
				// the layout and repaint events of each frame.
				b.call ("OnGUI");
			}
			Input.touches = new Touch[0];
			Input.mouse_up = false;
		}

		public static void Clear ()
		{
			GameObject.scene.Clear ();
			routines.Clear ();
		}
	}
}

// Stand-in for the Unity engine's GameObject: a named, tagged object of the scene with its
// components, active or not, found by tag and sent messages by name.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal bool inScene = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && inScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed) return (T)c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Host.scripts.Add(c as MonoBehaviour);
			return c;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined just finds nothing here, where Unity throws; as in Unity,
			// only active objects are found, here in creation order.
			return Host.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null && c is MonoBehaviour) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}
}

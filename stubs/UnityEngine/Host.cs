// The host's side of the engine stand-in: what Unity itself does around the game's scripts. It
// keeps the scene, keeps prefabs out of it, runs one frame at a time (Awake, Start, Update,
// coroutines, then the destroys), takes the input for the next frame and prints what reaches the
// outside. A start or a test builds the scene, calls Launch and then Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

		public static int frame;
		public static bool quit;

		/// <summary>Input for the next frame: the mouse stays as set, keys and touches last one frame.</summary>
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static readonly List<KeyCode> keys = new List<KeyCode>();
		public static Touch[] touches = new Touch[0];

		/// <summary>Empties the scene and names the PlayerPrefs file, which is read again at first use.</summary>
		public static void Launch(string prefsFile)
		{
			objects.Clear();
			scripts.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			keys.Clear();
			touches = new Touch[0];
			mouseHeld = false;
			Input.wasHeld = false;
			frame = 0;
			quit = false;
			Time.time = 0;
			PlayerPrefs.Open(prefsFile);
		}

		/// <summary>Keeps an object and its children out of the scene; only its copies join it.</summary>
		public static void Prefab(GameObject prefab)
		{
			prefab.inScene = false;
			foreach (Transform child in prefab.transform.children) Prefab(child.gameObject);
		}

		public static void Frame()
		{
			MonoBehaviour[] list = scripts.ToArray();
			foreach (MonoBehaviour s in list)
			{
				if (!s.awoken && s.gameObject.activeInHierarchy)
				{
					s.awoken = true;
					Call(s, "Awake");
				}
			}
			foreach (MonoBehaviour s in list)
			{
				if (s.awoken && !s.started && s.gameObject.activeInHierarchy)
				{
					s.started = true;
					var routine = Call(s, "Start") as IEnumerator;
					if (routine != null) coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(s, routine));
				}
			}
			foreach (MonoBehaviour s in list)
			{
				if (s.started && s.gameObject.activeInHierarchy) Call(s, "Update");
			}
			foreach (var c in coroutines.ToArray())
			{
				var www = c.Value.Current as WWW;
				if (!c.Key || !c.Key.gameObject.activeInHierarchy || (www != null && !www.isDone)) continue;
				if (!c.Value.MoveNext()) coroutines.Remove(c);
			}
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
			keys.Clear();
			touches = new Touch[0];
			Input.wasHeld = mouseHeld;
			Time.time += Time.deltaTime;
			frame++;
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			var go = o as GameObject;
			var c = o as Component;
			if (c != null)
			{
				c.gameObject.components.Remove(c);
				scripts.Remove(c as MonoBehaviour);
				return;
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			Forget(go);
		}

		static void Forget(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				scripts.Remove(c as MonoBehaviour);
			}
			foreach (Transform child in go.transform.children) Forget(child.gameObject);
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static object Call(MonoBehaviour s, string name)
		{
			string key = s.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				m = s.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m == null) return null;
			try
			{
				return m.Invoke(s, null);
			}
			catch (TargetInvocationException e)
			{
				// Unity logs a script's exception and goes on with the frame.
				Print("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + key);
				return null;
			}
		}

		public static void Print(string line)
		{
			Console.WriteLine(line);
		}
	}
}

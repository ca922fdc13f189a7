// Stand-in for the Unity engine's Object: names, the "destroyed is null" rule, Destroy at the end
// of the frame and Instantiate that copies a hierarchy and points its references at the copy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aliveA = a, aliveB = b;
			if (!aliveA || !aliveB) return aliveA == aliveB;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(Object obj)
		{
			if (obj) Host.destroyQueue.Add(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (Object o in map.Values)
			{
				if (o is Component) Remap((Component)o, map);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// Every copied object gets (Clone), children too; Unity adds it to the copied root
			// only.
			var copy = new GameObject(source.name + "(Clone)");
			copy.transform.SetParent(parent);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			foreach (Component c in source.components)
			{
				Component cc;
				if (c is Transform)
				{
					cc = copy.transform;
					cc.transform.localPosition = c.transform.localPosition;
					cc.transform.localScale = c.transform.localScale;
					cc.transform.rotation = c.transform.rotation;
				}
				else
				{
					cc = (Component)c.MemberwiseClone();
					cc.gameObject = copy;
					copy.components.Add(cc);
					// Awake waits for the next Host.Frame; Unity runs Awake on an active copy
					// before Instantiate returns.
					if (cc is Behaviour) ((Behaviour)cc).awoken = ((Behaviour)cc).started = false;
					if (cc is MonoBehaviour) Host.scripts.Add((MonoBehaviour)cc);
				}
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			if (c is Transform) return;
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object && map.ContainsKey((Object)value))
					{
						f.SetValue(c, map[(Object)value]);
					}
					else if (value is Object[])
					{
						var array = (Object[])((Array)value).Clone();
						for (int i = 0; i < array.Length; i++)
						{
							if (!ReferenceEquals(array[i], null) && map.ContainsKey(array[i])) array[i] = map[array[i]];
						}
						f.SetValue(c, array);
					}
				}
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}

// Stand-in for the Unity engine's Android bridge. No device is behind it: each call prints a line,
// GetStatic gives an object (or the field's name for a string) and a call answering bool says false.
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Host.Print("android: new " + className + Args(args));
		}

		internal AndroidJavaObject(string className)
		{
			this.className = className;
		}

		static string Args(object[] args)
		{
			return "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")";
		}

		static T Answer<T>(string name)
		{
			if (typeof(T) == typeof(string)) return (T)(object)name;
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
			return default(T);
		}

		public override string ToString()
		{
			return className;
		}

		public void Call(string method, params object[] args)
		{
			Host.Print("android: " + className + "." + method + Args(args));
		}

		public T Call<T>(string method, params object[] args)
		{
			Call(method, args);
			return Answer<T>(method);
		}

		public T CallStatic<T>(string method, params object[] args)
		{
			Call(method, args);
			return Answer<T>(method);
		}

		public T GetStatic<T>(string field)
		{
			return Answer<T>(field);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

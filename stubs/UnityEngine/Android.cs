// Stand-in for Unity's Android bridge (AndroidJavaClass / AndroidJavaObject). There is no device:
// each object records the calls made on it, and startActivity prints the intent it is given.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;
		readonly string description;
		readonly List<(string method, object[] args)> calls = new List<(string, object[])> ();

		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = className;
			description = className + (args.Length > 0 ? "(" + string.Join (", ", args) + ")" : "");
		}

		// Builder calls such as setAction and putExtra return the object itself.
		public T Call<T> (string methodName, params object[] args)
		{
			calls.Add ((methodName, args));
			return this is T self ? self : default (T);
		}

		public void Call (string methodName, params object[] args)
		{
			calls.Add ((methodName, args));
			if (methodName == "startActivity" && args.Length == 1 && args[0] is AndroidJavaObject intent)
				Engine.Print ("[android] startActivity " + intent.Describe ());
		}

		// A static field reads as its own name; an object field gives an object of that name.
		public T GetStatic<T> (string fieldName)
		{
			if (typeof (T) == typeof (string)) return (T)(object)fieldName;
			if (typeof (T) == typeof (AndroidJavaObject)) return (T)(object)new AndroidJavaObject (className + "." + fieldName);
			return default (T);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			calls.Add ((methodName, args));
			if (typeof (T) == typeof (AndroidJavaObject)) return (T)(object)new AndroidJavaObject (className + "." + methodName, args);
			return default (T);
		}

		public override string ToString () { return description; }

		string Describe ()
		{
			return description + " " + string.Join (" ", calls.Select (c => c.method + "(" + string.Join (", ", c.args) + ")"));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}

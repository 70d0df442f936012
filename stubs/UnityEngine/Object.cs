// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): only the members the game's scripts and Host/ call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b)) return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }
		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate (original, position, rotation);
		}

		public static void Destroy (Object obj) { Engine.Destroy (obj); }

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if ((object)go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeField = true;
		internal bool isAsset;
		internal bool keepOnLoad;
		string tagField = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			Transform t = new Transform ();
			t.gameObject = this;
			components.Add (t);
			transform = t;
			Engine.Register (this);
		}

		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string can be set as the tag in this stub, while Unity throws when the tag is not
		/// defined in the project.
		/// </summary>
		public string tag { get { return tagField; } set { tagField = value; } }
		public bool activeSelf { get { return activeField; } }
		public bool activeInHierarchy
		{
			get { return activeField && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool inScene { get { return !destroyed && !transform.root.gameObject.isAsset; } }

		public void SetActive (bool value)
		{
			if (activeField == value) return;
			bool was = activeInHierarchy;
			activeField = value;
			bool now = activeInHierarchy;
			if (was && !now) Engine.Deactivated (this);
			if (!was && now) Engine.Activated (this);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T t) return t;
			return default (T);
		}

		public T GetComponentInChildren<T> ()
		{
			if (!activeInHierarchy) return default (T);
			T mine = GetComponent<T> ();
			if (mine != null) return mine;
			for (int i = 0; i < transform.childCount; i++) {
				T found = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
				if (found != null) return found;
			}
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			if (c is Transform t) {
				// A RectTransform takes the place of the plain Transform, as in Unity.
				Transform old = transform;
				t.CopyFrom (old);
				components[components.IndexOf (old)] = t;
				transform = t;
				return c;
			}
			components.Add (c);
			if (c is MonoBehaviour mb) Engine.Added (mb);
			return c;
		}

		public void SendMessage (string methodName) { Engine.SendMessage (this, methodName, null, false); }
		public void SendMessage (string methodName, object value) { Engine.SendMessage (this, methodName, value, true); }

		/// <summary>
		/// The name is always compared whole in this stub and never read as a path, unlike Unity,
		/// which follows a name containing '/' down the hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.SceneObjects ())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in Engine.SceneObjects ())
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, while Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject go in Engine.SceneObjects ())
				if (go.tag == tag && go.activeInHierarchy) found.Add (go);
			return found.ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage (methodName, value); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// enabled is a plain flag in this stub: changing it calls no OnEnable or OnDisable, which
		/// Unity does on an active object.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public void StopAllCoroutines () { Engine.StopCoroutines (co => co.owner == this); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentField;
		readonly List<Transform> children = new List<Transform> ();
		Vector3 local;

		/// <summary>
		/// rotation is kept exactly as set and never combined with the parent's, while Unity's
		/// rotation is the world rotation.
		/// </summary>
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);
		public Vector3 localPosition { get { return local; } set { local = value; } }

		// World position: the parent's position plus the local offset (the stand-in ignores parent
		// rotation and scale).
		public Vector3 position
		{
			get { return (object)parentField == null ? local : parentField.position + local; }
			set { local = (object)parentField == null ? value : value - parentField.position; }
		}

		// Setting the parent keeps the world position, as in Unity.
		public Transform parent
		{
			get { return parentField; }
			set {
				Vector3 world = position;
				if ((object)parentField != null) parentField.children.Remove (this);
				parentField = value;
				if ((object)value != null) value.children.Add (this);
				position = world;
			}
		}

		internal Transform root { get { return (object)parentField == null ? this : parentField.root; } }
		internal int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }

		public Transform FindChild (string name)
		{
			foreach (Transform child in children)
				if (child.gameObject.name == name) return child;
			return null;
		}

		internal List<Transform> Children { get { return children; } }

		internal void CopyFrom (Transform other)
		{
			local = other.local;
			rotation = other.rotation;
			localScale = other.localScale;
			parentField = other.parentField;
			if ((object)parentField != null) parentField.children[parentField.children.IndexOf (other)] = this;
			children.AddRange (other.children);
			foreach (Transform child in children) child.parentField = this;
		}
	}

	public sealed class RectTransform : Transform { }
}

// Stand-in for the Unity player loop: the scene registry, frames (Start, triggers, Update,
// coroutines, OnGUI, end-of-frame destroys and scene loads), messages and Instantiate. Host/ drives
// it; the game's scripts reach it through the engine types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameLength = 1f / 60f;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<Object> pendingDestroy = new List<Object> ();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static readonly Dictionary<GameObject, string> guiLabels = new Dictionary<GameObject, string> ();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		static string pendingScene;
		static bool building;
		static MonoBehaviour guiOwner;

		internal static double time;
		internal static readonly HashSet<string> buttonsUp = new HashSet<string> ();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static Touch[] touches = new Touch[0];

		/// <summary>Every line the engine and the scripts printed, in order.</summary>
		public static readonly List<string> Log = new List<string> ();
		/// <summary>Where printed lines go as they happen (the console by default).</summary>
		public static Action<string> Output = Console.WriteLine;
		public static bool QuitRequested { get; internal set; }
		public static int ErrorCount { get; private set; }

		public static void RegisterScene (string name, Action build) { scenes[name] = build; }

		/// <summary>Clears the world and starts afresh: PlayerPrefs are read from dataPath.</summary>
		public static void Reset (string dataPath, int seed)
		{
			foreach (Coroutine co in coroutines) co.done = true;
			// What the last run left behind is gone, so references to it compare equal to null.
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear ();
			coroutines.Clear ();
			pendingDestroy.Clear ();
			touching.Clear ();
			guiLabels.Clear ();
			Log.Clear ();
			pendingScene = null;
			time = 0;
			ErrorCount = 0;
			QuitRequested = false;
			Time.timeScale = 1f;
			Time.deltaTime = FrameLength;
			ClearInput ();
			Input.acceleration = Vector3.zero;
			Input.mousePosition = Vector3.zero;
			Application.loadedLevelName = "";
			Application.persistentDataPath = dataPath;
			PlayerPrefs.Load ();
			Random.InitState (seed);
			UnityEngine.Advertisements.Advertisement.Reset ();
		}

		public static void Print (string line)
		{
			Log.Add (line);
			Output (line);
		}

		internal static void Error (string line)
		{
			ErrorCount++;
			Print ("Error: " + line);
		}

		// ---- scenes ----

		/// <summary>Loads a scene now (the start of a run); scripts' loads wait for the frame's end.</summary>
		public static void LoadScene (string name)
		{
			pendingScene = name;
			ApplySceneLoad ();
		}

		internal static void RequestScene (string name) { pendingScene = name; }

		static void ApplySceneLoad ()
		{
			string name = pendingScene;
			pendingScene = null;
			if (!scenes.TryGetValue (name, out Action build)) {
				Error ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject go in objects.ToList ())
				if ((object)go.transform.parent == null && !go.keepOnLoad && !go.destroyed) DestroyNow (go);
			Application.loadedLevelName = name;
			building = true;
			try { build (); } finally { building = false; }
			foreach (GameObject go in objects.ToList ())
				if (go.inScene && go.activeInHierarchy) AwakeAll (go);
		}

		/// <summary>Marks an object and its children as an asset (a prefab): not in the scene.</summary>
		public static GameObject MakeAsset (GameObject go)
		{
			go.isAsset = true;
			return go;
		}

		internal static void Register (GameObject go) { objects.Add (go); }

		/// <summary>The first object in the scene with this name, active or not.</summary>
		public static GameObject FindAny (string name)
		{
			foreach (GameObject go in SceneObjects ())
				if (go.name == name) return go;
			return null;
		}

		internal static IEnumerable<GameObject> SceneObjects ()
		{
			foreach (GameObject go in objects)
				if (go.inScene) yield return go;
		}

		// ---- the frame ----

		public static void Run (float seconds)
		{
			int frames = (int)Math.Round (seconds / FrameLength);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame ();
		}

		public static void Frame ()
		{
			// Each frame advances a fixed 1/60 s multiplied by timeScale, so a timeScale of 0
			// freezes time and every WaitForSeconds. In Unity, deltaTime follows the real time
			// each frame took.
			Time.deltaTime = FrameLength * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> live = Behaviours ().ToList ();
			foreach (MonoBehaviour mb in live)
				if (!mb.started && Runs (mb)) {
					mb.started = true;
					Call (mb, "Start", null, false);
				}
			Triggers ();
			foreach (MonoBehaviour mb in live)
				if (mb.started && Runs (mb)) Call (mb, "Update", null, false);
			foreach (Coroutine co in coroutines.ToList ())
				if (!co.done && time >= co.resumeAt - 1e-6) Advance (co);
			coroutines.RemoveAll (co => co.done);
			guiLabels.Clear ();
			// OnGUI runs once per frame here, after the coroutines. Unity calls it once for each
			// GUI event, so at least a Layout pass and a Repaint pass every frame.
			foreach (MonoBehaviour mb in live)
				if (mb.started && Runs (mb) && Method (mb.GetType (), "OnGUI", 0) != null) {
					guiOwner = mb;
					Call (mb, "OnGUI", null, false);
					guiOwner = null;
				}
			EndOfFrame ();
			ClearInput ();
		}

		static void EndOfFrame ()
		{
			foreach (Object o in pendingDestroy.ToList ()) {
				if (o is GameObject go) DestroyNow (go);
				else if (o is Component c && !c.destroyed) {
					c.gameObject.components.Remove (c);
					c.destroyed = true;
					StopCoroutines (co => co.owner == c);
				}
			}
			pendingDestroy.Clear ();
			if (pendingScene != null) ApplySceneLoad ();
		}

		static void ClearInput ()
		{
			buttonsUp.Clear ();
			keysDown.Clear ();
			touches = new Touch[0];
		}

		static bool Runs (MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.inScene && mb.gameObject.activeInHierarchy;
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			foreach (GameObject go in objects.ToList ())
				if (go.inScene)
					foreach (Component c in go.components.ToList ())
						if (c is MonoBehaviour mb) yield return mb;
		}

		// ---- input, set by the start for one frame ----

		public static void PressButton (string name) { buttonsUp.Add (name); }
		public static void PressKey (KeyCode key) { keysDown.Add (key); }
		public static void SetTouches (params Touch[] current) { touches = current; }

		/// <summary>The label an object's OnGUI drew in the last frame, or null.</summary>
		public static string GuiLabel (GameObject go) { return guiLabels.TryGetValue (go, out string s) ? s : null; }

		internal static void Label (string text)
		{
			if ((object)guiOwner != null) guiLabels[guiOwner.gameObject] = text;
		}

		// ---- lifecycle ----

		internal static void Added (MonoBehaviour mb)
		{
			if (!building && mb.gameObject.inScene && mb.gameObject.activeInHierarchy) Awake (mb);
		}

		static void Awake (MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call (mb, "Awake", null, false);
		}

		static void AwakeAll (GameObject go)
		{
			if (!go.activeInHierarchy || go.destroyed) return;
			foreach (Component c in go.components.ToList ())
				if (c is MonoBehaviour mb) Awake (mb);
			foreach (Transform child in go.transform.Children.ToList ()) AwakeAll (child.gameObject);
		}

		internal static void Activated (GameObject go)
		{
			if (!building && go.inScene) AwakeAll (go);
		}

		// A coroutine ends when its object goes inactive, as in Unity.
		internal static void Deactivated (GameObject go)
		{
			StopCoroutines (co => !co.owner.gameObject.activeInHierarchy);
		}

		internal static void StopCoroutines (Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in coroutines)
				if (!co.done && which (co)) co.done = true;
		}

		// ---- messages ----

		static MethodInfo Method (Type type, string name, int args)
		{
			if (methods.TryGetValue ((type, name, args), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof (MonoBehaviour); t = t.BaseType) {
				found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == args);
				if (found != null) break;
			}
			methods[(type, name, args)] = found;
			return found;
		}

		/// <summary>Calls a script's method by name; an IEnumerator result runs as a coroutine.
		/// Returns false when the script has no such method.</summary>
		static bool Invoke (MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo m = Method (mb.GetType (), name, hasArg ? 1 : 0);
			if (m == null) return false;
			object result;
			try {
				object[] args = hasArg ? new[] { Convert (arg, m.GetParameters ()[0].ParameterType) } : null;
				result = m.Invoke (mb, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			if (result is IEnumerator routine) StartCoroutine (mb, routine);
			return true;
		}

		static object Convert (object arg, Type to)
		{
			if (arg == null || to.IsInstanceOfType (arg)) return arg;
			return System.Convert.ChangeType (arg, to, System.Globalization.CultureInfo.InvariantCulture);
		}

		// An exception in a script is logged and play goes on, as in Unity.
		static void Call (MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			try { Invoke (mb, name, arg, hasArg); }
			catch (Exception e) { Error (e.GetType ().Name + ": " + e.Message + " (" + mb.GetType ().Name + "." + name + ")\n" + e.StackTrace); }
		}

		internal static void SendMessage (GameObject go, string name, object arg, bool hasArg)
		{
			if (!go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.components.ToList ()) {
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				// A receiver's exception is logged and the other receivers still get the message.
				try {
					if (Invoke (mb, name, arg, hasArg)) received = true;
				} catch (Exception e) {
					received = true;
					Error (e.GetType ().Name + ": " + e.Message + " (" + mb.GetType ().Name + "." + name + ")\n" + e.StackTrace);
				}
			}
			if (!received) Error ("SendMessage " + name + " has no receiver!");
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Error ("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (co);
			Advance (co);
			return co;
		}

		static void Advance (Coroutine co)
		{
			if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) {
				co.done = true;
				return;
			}
			try {
				if (!co.routine.MoveNext ()) {
					co.done = true;
					return;
				}
			} catch (Exception e) {
				co.done = true;
				Error (e.GetType ().Name + ": " + e.Message + " (coroutine of " + co.owner.GetType ().Name + ")\n" + e.StackTrace);
				return;
			}
			// WaitForSeconds counts scaled time; anything else waits for the next frame.
			co.resumeAt = co.routine.Current is WaitForSeconds w ? time + w.seconds : time + 1e-5;
		}

		// ---- physics: trigger spheres ----

		static void Triggers ()
		{
			List<Collider> live = new List<Collider> ();
			foreach (GameObject go in objects)
				if (go.inScene && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider col && col.enabled && !col.destroyed) live.Add (col);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++) {
					Collider a = live[i], b = live[j];
					if (ReferenceEquals (a.gameObject, b.gameObject)) continue;
					// Any two enabled colliders on different objects whose spheres overlap count
					// as touching. Unlike in Unity, neither collider needs isTrigger or a
					// Rigidbody, and the collider's real shape plays no part.
					if (Vector3.Distance (a.transform.position, b.transform.position) < a.radius + b.radius) now.Add ((a, b));
				}
			// Only OnTriggerEnter is sent, once when a pair starts to overlap. Unity also sends
			// OnTriggerStay and OnTriggerExit, which never reach scripts here.
			foreach ((Collider a, Collider b) in now)
				if (!touching.Contains ((a, b))) {
					// Trigger messages reach disabled scripts too, as in Unity.
					TriggerMessage (a.gameObject, b);
					TriggerMessage (b.gameObject, a);
				}
			touching.Clear ();
			touching.UnionWith (now);
		}

		static void TriggerMessage (GameObject go, Collider other)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToList ())
				if (c is MonoBehaviour mb && !mb.destroyed) Call (mb, "OnTriggerEnter", other, true);
		}

		// ---- destroy ----

		internal static void Destroy (Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			if (!pendingDestroy.Contains (obj)) pendingDestroy.Add (obj);
		}

		static void DestroyNow (GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.Children.ToList ()) DestroyNow (child.gameObject);
			if ((object)go.transform.parent != null) go.transform.parent = null;
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			StopCoroutines (co => ReferenceEquals (co.owner.gameObject, go));
			objects.Remove (go);
		}

		// ---- Instantiate ----

		internal static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			if ((object)original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = original is Component comp ? comp.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			List<(Component, Component)> pairs = new List<(Component, Component)> ();
			bool wasBuilding = building;
			building = true;
			GameObject copy;
			try {
				copy = CloneTree (source, null, map, pairs);
				foreach ((Component from, Component to) in pairs) CopyFields (from, to, map);
			} finally { building = wasBuilding; }
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!building && copy.activeInHierarchy) AwakeAll (copy);
			return original is Component ? map[original] : copy;
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject go = new GameObject (source.name);
			go.tag = source.tag;
			go.activeField = source.activeField;
			map[source] = go;
			foreach (Component c in source.components) {
				if (c.destroyed) continue;
				Component copy;
				if (c is Transform t) {
					copy = t is RectTransform ? go.AddComponent<RectTransform> () : go.transform;
					go.transform.localPosition = t.localPosition;
					go.transform.rotation = t.rotation;
					go.transform.localScale = t.localScale;
					if ((object)parent != null) {
						go.transform.parent = parent;
						go.transform.localPosition = t.localPosition;
					}
				} else {
					copy = (Component)Activator.CreateInstance (c.GetType (), true);
					copy.gameObject = go;
					go.components.Add (copy);
					pairs.Add ((c, copy));
				}
				map[c] = copy;
			}
			foreach (Transform child in source.transform.Children) CloneTree (child.gameObject, go.transform, map, pairs);
			return go;
		}

		// Copies what Unity serializes: the stand-in components' state, and the scripts' public
		// fields. References into the original's hierarchy point at the copy's.
		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			bool engineType = from.GetType ().Assembly == typeof (Engine).Assembly;
			for (Type t = from.GetType (); t != typeof (Component) && t != typeof (MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Unity's serialization copies a script's private fields marked SerializeField
					// and skips public fields marked NonSerialized. This copy instead takes every
					// public field that is not readonly and no private one, whatever its
					// attributes.
					if ((!engineType && !f.IsPublic) || f.IsInitOnly) continue;
					f.SetValue (to, CopyValue (f.GetValue (from), map, engineType));
				}
			}
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		// A renderer's materials are copied, so colouring a copy leaves the original alone.
		static object CopyValue (object value, Dictionary<Object, Object> map, bool engineType)
		{
			if (engineType && value is Material m) return new Material (m);
			if (value is Object o) return map.TryGetValue (o, out Object mapped) ? mapped : o;
			if (value is Array a) {
				Array copy = (Array)a.Clone ();
				for (int i = 0; i < copy.Length; i++) copy.SetValue (CopyValue (copy.GetValue (i), map, engineType), i);
				return copy;
			}
			// A List or other plain reference in a public field comes back unchanged, so the clone
			// and the original share it. Unity gives the clone its own deserialized copy of a
			// serializable list or class.
			return value;
		}
	}
}

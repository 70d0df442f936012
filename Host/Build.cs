using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>What a scene file would hold, written as code: objects, components and Inspector
	/// values. Art is a blank placeholder named after what it stands for.</summary>
	public static class Build
	{
		/// <summary>An object at a position local to its parent.</summary>
		public static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
		{
			GameObject go = new GameObject (name);
			if (parent != null) go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3 (x, y, z);
			return go;
		}

		/// <summary>A UI object (with a RectTransform).</summary>
		public static GameObject Ui (string name, GameObject parent = null, float x = 0, float y = 0)
		{
			GameObject go = new GameObject (name);
			go.AddComponent<RectTransform> ();
			if (parent != null) go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3 (x, y, 0);
			return go;
		}

		public static Text Label (string name, GameObject parent = null, string text = "")
		{
			Text t = Ui (name, parent).AddComponent<Text> ();
			t.text = text;
			return t;
		}

		public static RawImage Image (string name, GameObject parent = null, Texture texture = null)
		{
			RawImage image = Ui (name, parent).AddComponent<RawImage> ();
			image.texture = texture;
			return image;
		}

		/// <summary>A prefab: an asset, not in the scene until instantiated.</summary>
		public static GameObject Prefab (string name, string tag = null)
		{
			GameObject go = Engine.MakeAsset (new GameObject (name));
			if (tag != null) go.tag = tag;
			return go;
		}

		public static MeshRenderer Mesh (GameObject go, Color color)
		{
			MeshRenderer r = go.AddComponent<MeshRenderer> ();
			r.material = Mat (go.name, color);
			return r;
		}

		public static Material Mat (string name, Color color)
		{
			Material m = new Material ();
			m.name = name;
			m.color = color;
			return m;
		}

		public static Texture Tex (string name)
		{
			Texture t = new Texture ();
			t.name = name;
			return t;
		}

		public static AudioClip Clip (string name)
		{
			AudioClip c = new AudioClip ();
			c.name = name;
			return c;
		}

		/// <summary>The music object every scene holds; DontDestroy keeps the first one.</summary>
		public static GameObject Music ()
		{
			GameObject music = Obj ("Music");
			music.AddComponent<AudioSource> ().volume = 0.3f;
			music.AddComponent<DontDestroy> ();
			return music;
		}
	}
}

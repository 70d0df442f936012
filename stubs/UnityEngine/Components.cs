// Stand-in for Unity's built-in components and assets (renderers, materials, textures, animation,
// audio, colliders): only the members the game's scripts and Host/ call. Art and sound are blank
// placeholders; nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = new Color (1f, 1f, 1f, 1f);

		public Material () { name = "Default-Material"; }
		public Material (Material source) { name = source.name; color = source.color; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class AnimationClip : Object { }

	public class Renderer : Component
	{
		Material[] slots = { new Material () };

		public bool enabled = true;
		public Material material { get { return slots[0]; } set { slots[0] = value; } }
		// Reading materials gives a copy of the array, as in Unity: assign it back to change them.
		public Material[] materials { get { return (Material[])slots.Clone (); } set { slots = (Material[])value.Clone (); } }
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
		// The stand-in's trigger test is a sphere of this radius around the object's position.
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) { integers[name] = value; }
	}

	public enum WrapMode { Default = 0, Loop = 2 }

	public class Animation : Behaviour
	{
		internal string playing;

		public WrapMode wrapMode;
		public void CrossFade (string animation) { playing = animation; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public void PlayOneShot (AudioClip clip) { }
		public void PlayOneShot (AudioClip clip, float volumeScale) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color (0f, 0f, 0f, 1f);
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}
}

// The scripts name these namespaces without using a type from them.
namespace UnityEngine.EventSystems { internal static class NamespaceOnly { } }
namespace UnityEngine.SceneManagement { internal static class NamespaceOnly { } }
namespace UnityEngine.AI { internal static class NamespaceOnly { } }

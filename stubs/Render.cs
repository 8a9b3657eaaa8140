// Stand-in for the engine's drawing and sound: cameras, lights, renderers, materials, sprites and audio
// are data only; nothing is drawn or heard.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>The enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				return Engine.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public float range = 10f;
		public Color color = Color.white;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Sprite : Object
	{
	}

	public class MeshRenderer : Component
	{
		public Material sharedMaterial;
		[System.NonSerialized] Material m_own;

		/// <summary>The renderer's own copy of its material.</summary>
		public Material material
		{
			get
			{
				if (m_own == null) sharedMaterial = m_own = new Material(sharedMaterial ?? new Material());
				return m_own;
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}

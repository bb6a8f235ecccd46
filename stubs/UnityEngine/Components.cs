// Stand-in for Unity 4's built-in components and assets: Camera, audio, Animator, Light, Renderer,
// Material, Shader, textures, TextAsset, Graphics.Blit, GUI.DrawTexture and the particle components.
// Nothing is rendered or heard: each keeps the state that the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public RenderTexture targetTexture;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.camera != null && go.camera.enabled)
						return go.camera;
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float x = (position.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
			float y = (position.y / Screen.height * 2 - 1) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float m_StartedAt = float.NegativeInfinity;

		/// <summary>Playing for the clip's length after Play.</summary>
		public bool isPlaying { get { return clip != null && Time.time - m_StartedAt < clip.length; } }
		public void Play () { m_StartedAt = Time.time; }

		/// <summary>A temporary "One shot audio" object plays the clip at the point and is removed after its length.</summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Object.Destroy(go, clip == null ? 0 : clip.length);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public struct AnimatorStateInfo
	{
		internal string m_Name;
		public bool IsName (string name) { return m_Name == name; }
	}

	/// <summary>A bool switched on moves the animator into the state of the same name on its next update.</summary>
	public class Animator : Behaviour
	{
		List<string> m_Order = new List<string>();
		Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
		Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		string m_State = "";

		public void SetBool (string name, bool value)
		{
			if (!m_Order.Contains(name))
				m_Order.Add(name);
			m_Bools[name] = value;
		}
		public bool GetBool (string name) { bool b; return m_Bools.TryGetValue(name, out b) && b; }
		public void SetFloat (string name, float value) { m_Floats[name] = value; }
		public float GetFloat (string name) { float f; return m_Floats.TryGetValue(name, out f) ? f : 0; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo { m_Name = m_State }; }

		internal void Advance ()
		{
			foreach (string name in m_Order)
				if (m_Bools[name] && name != m_State)
				{
					m_State = name;
					return;
				}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Shader : Object
	{
		public static Shader Find (string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;

		public Material (Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_Material;

		/// <summary>This renderer's own copy, made on first use, as in Unity.</summary>
		public Material material
		{
			get { return m_Material ?? (m_Material = new Material(Shader.Find("Diffuse"))); }
			set { m_Material = value; }
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	/// <summary>Keeps what was last drawn into it and with which material.</summary>
	public class RenderTexture : Texture
	{
		internal Texture drawnFrom;
		internal Material drawnWith;
		public RenderTexture (int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object
	{
	}

	public static class Graphics
	{
		public static void Blit (Texture source, RenderTexture dest, Material mat = null)
		{
			if (dest == null)
				return;
			dest.drawnFrom = source;
			dest.drawnWith = mat;
		}
	}

	public static class GUI
	{
		/// <summary>What was drawn where in this frame's OnGUI.</summary>
		internal static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();
		public static void DrawTexture (Rect position, Texture image) { drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}
}

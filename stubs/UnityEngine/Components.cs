// Stand-in for the Unity engine's built-in components and assets: Animation, AudioSource,
// AudioListener, Renderer, Material, Texture, Light, ParticleEmitter, Camera, MeshFilter, Mesh,
// Font. State that scripts set and read back; the current animation clip and audio clip advance
// with the frame; nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		/// <summary>Set by the scene (the stand-in has no curves to measure).</summary>
		public float length = 1f;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f, time;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip == null ? 0f : clip.length; } }
		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get { return states.Find(s => s.name == name); }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = this[newName];
			if (s == null) states.Add(s = new AnimationState { name = newName });
			s.clip = clip;
			s.wrapMode = clip.wrapMode;
		}

		/// <summary>Stand-in only: adds a clip under its own name.</summary>
		public void AddClip(AnimationClip clip) { AddClip(clip, clip.name); }

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		public bool isPlaying { get { return states.Exists(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null)
			{
				Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState o in states)
				if (o != s && o.layer == s.layer) { o.enabled = false; o.time = 0f; }
			s.enabled = true;
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		/// <summary>
		/// Both overloads switch at once like Play and ignore fadeLength; Unity blends the named
		/// state in and the other states on its layer out over that time.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }

		public void Stop()
		{
			foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; }
		}
		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null) { s.enabled = false; s.time = 0f; }
		}

		internal void Advance(float dt)
		{
			if (!enabled) return;
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) continue;
				if (s.time >= s.length || s.time < 0f) { s.enabled = false; s.time = 0f; }
			}
		}

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			base.CopyFrom(source, remap);
			Animation a = (Animation)source;
			clip = a.clip;
			wrapMode = a.wrapMode;
			foreach (AnimationState s in a.states)
				states.Add(new AnimationState { name = s.name, clip = s.clip, speed = s.speed, layer = s.layer, wrapMode = s.wrapMode });
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Set by the scene.</summary>
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop;
		bool playing;
		/// <summary>Stand-in only: every clip started by Play or PlayOneShot, in order.</summary>
		public readonly List<AudioClip> Played = new List<AudioClip>();

		public bool isPlaying { get { return playing; } }
		public void Play()
		{
			time = 0f;
			playing = clip != null;
			if (clip != null) Played.Add(clip);
		}
		public void Stop() { playing = false; time = 0f; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		/// <summary>
		/// Here volumeScale is ignored and the clip is only recorded; Unity plays the shot at the
		/// source's volume scaled by volumeScale.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) Played.Add(clip); }

		internal void Advance(float dt)
		{
			// A looping source's time never moves here; in Unity it keeps advancing and wraps back
			// to zero at the clip's end.
			if (!playing || loop || clip == null) return;
			time += dt * pitch;
			if (time >= clip.length) { playing = false; time = 0f; }
		}

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			base.CopyFrom(source, remap);
			AudioSource a = (AudioSource)source;
			clip = a.clip; volume = a.volume; pitch = a.pitch; loop = a.loop;
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public class Font : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		bool m_Enabled = true;
		Material[] m_Materials = new Material[0];
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		/// <summary>
		/// This stub returns the stored Material, which is shared with any other renderer that
		/// holds it; Unity's material property first gives the renderer its own copy.
		/// </summary>
		public Material material
		{
			get { return m_Materials.Length == 0 ? null : m_Materials[0]; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}
		public Material[] materials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])value.Clone(); } }

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			Renderer r = (Renderer)source;
			m_Enabled = r.m_Enabled;
			m_Materials = (Material[])r.m_Materials.Clone();
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			base.CopyFrom(source, remap);
			color = ((Light)source).color;
		}
	}

	public struct Particle
	{
		public Vector3 position, velocity;
		public Color color;
		public float energy, size;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		Particle[] m_Particles = new Particle[0];
		public Particle[] particles { get { return (Particle[])m_Particles.Clone(); } set { m_Particles = (Particle[])value.Clone(); } }
		public int particleCount { get { return m_Particles.Length; } }
		public void Emit() { Emit(1); }
		/// <summary>
		/// Emitted particles never age, move or die in this stub; Unity's legacy emitter removes a
		/// particle once its energy runs out.
		/// </summary>
		public void Emit(int count)
		{
			Particle[] p = new Particle[m_Particles.Length + count];
			m_Particles.CopyTo(p, 0);
			for (int i = m_Particles.Length; i < p.Length; i++)
				p[i] = new Particle { position = transform.position, color = Color.white, energy = 1f, size = 1f };
			m_Particles = p;
		}
		internal override void CopyFrom(Component source, Func<object, object> remap) { emit = ((ParticleEmitter)source).emit; }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60f, orthographicSize = 5f, depth;
		public bool orthographic;
		public float[] layerCullDistances = new float[32];

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras) if (c.tag == "MainCamera") return c;
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (GameObject go in Engine.Objects())
					if (go.activeInHierarchy)
						foreach (Component c in go.components)
							if (c is Camera && ((Camera)c).enabled) list.Add((Camera)c);
				return list.ToArray();
			}
		}

		/// <summary>A pinhole projection with fieldOfView over the camera's rect of the screen.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformDirection(p - transform.position);
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			float f = h * 0.5f / (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float z = l.z == 0f ? 1e-5f : l.z;
			return new Vector3(rect.x * Screen.width + w * 0.5f + l.x * f / z, rect.y * Screen.height + h * 0.5f + l.y * f / z, l.z);
		}

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			base.CopyFrom(source, remap);
			Camera c = (Camera)source;
			rect = c.rect; fieldOfView = c.fieldOfView; orthographicSize = c.orthographicSize; depth = c.depth;
			orthographic = c.orthographic; layerCullDistances = (float[])c.layerCullDistances.Clone();
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		/// <summary>Nothing is drawn, so there are no normals to keep.</summary>
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
		internal override void CopyFrom(Component source, Func<object, object> remap) { mesh = ((MeshFilter)source).mesh; }
	}
}

// Stand-in for the Unity engine's sound, particles, legacy animation, sprites, textures and text meshes: state holders, no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Playback state is not stepped each frame: AudioSource keeps its start and one-shot end times
	/// and compares them with Time.time when read, and AnimationState catches up from its last read
	/// time through Advance before each get or set. Results therefore change only as the stubbed
	/// clock moves.
	/// </summary>
	public class AudioClip : Object
	{
		public float length { get; set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0 };
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>A clip plays for its length (over the pitch) from when it is started; nothing is heard.
	/// played records every clip started on this source, one-shots too, in order.</summary>
	public class AudioSource : Behaviour
	{
		AudioClip m_Clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public readonly List<AudioClip> played = new List<AudioClip>();
		bool m_Playing;
		float m_Start, m_OneShotEnd = float.NegativeInfinity;

		/// <summary>A new clip stops the one playing.</summary>
		public AudioClip clip { get { return m_Clip; } set { if (value != m_Clip) m_Playing = false; m_Clip = value; } }
		float Duration(AudioClip c) { return pitch == 0 ? float.PositiveInfinity : c.length / Mathf.Abs(pitch); }
		public bool isPlaying
		{
			get { return m_Playing && (loop || Time.time < m_Start + Duration(clip)) || Time.time < m_OneShotEnd; }
		}
		public float time
		{
			get
			{
				if (!isPlaying || !m_Playing || clip.length <= 0) return 0;
				float t = Mathf.Max(0, Time.time - m_Start) * Mathf.Abs(pitch);
				return loop ? Mathf.Repeat(t, clip.length) : Mathf.Min(t, clip.length);
			}
		}

		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay)
		{
			if (clip == null || !isActiveAndEnabled) return;
			m_Playing = true;
			m_Start = Time.time + delay;
			played.Add(clip);
		}
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			if (clip == null || !isActiveAndEnabled) return;
			m_OneShotEnd = Mathf.Max(m_OneShotEnd, Time.time + Duration(clip));
			played.Add(clip);
		}
		public void Stop() { m_Playing = false; m_OneShotEnd = float.NegativeInfinity; }
	}

	public class ParticleSystem : Component
	{
		bool m_Playing = true;
		internal bool m_Emitting = true;
		public Color startColor = Color.white;
		/// <summary>Stand-in: how many particles Emit has made in all.</summary>
		public int emitted;

		/// <summary>Playing from the start, as with Unity's playOnAwake, while its object is active.</summary>
		public bool isPlaying { get { return m_Playing && gameObject.activeInHierarchy; } }
		public void Play() { m_Playing = true; }
		public void Stop() { m_Playing = false; }
		/// <summary>
		/// Does nothing here, unlike Unity's Clear, which removes the system's live particles;
		/// emitted is a running total and is not reset.
		/// </summary>
		public void Clear() { }
		public void Emit(int count) { emitted += count; }
		public EmissionModule emission { get { return new EmissionModule { m_System = this }; } }

		public struct EmissionModule
		{
			internal ParticleSystem m_System;
			public bool enabled { get { return m_System.m_Emitting; } set { m_System.m_Emitting = value; } }
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
		public WrapMode wrapMode;
	}

	/// <summary>A clip's playback. Its time advances with the frames while it plays; a Once clip stops
	/// and rewinds when it runs past either end.</summary>
	public sealed class AnimationState
	{
		internal Animation m_Animation;
		bool m_Playing;
		float m_Time, m_Since, m_Speed = 1f;

		public AnimationClip clip { get; internal set; }
		public string name { get; internal set; }
		public WrapMode wrapMode = WrapMode.Default;
		public float length { get { return clip.length; } }
		public float time { get { Advance(); return m_Time; } set { Advance(); m_Time = value; } }
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
		public float speed { get { return m_Speed; } set { Advance(); m_Speed = value; } }
		public bool enabled { get { Advance(); return m_Playing; } set { Advance(); m_Playing = value; } }

		WrapMode Mode
		{
			get { return wrapMode != WrapMode.Default ? wrapMode : clip.wrapMode != WrapMode.Default ? clip.wrapMode : m_Animation.wrapMode; }
		}

		void Advance()
		{
			if (m_Playing)
			{
				m_Time += (Time.time - m_Since) * m_Speed;
				if ((Mode == WrapMode.Once || Mode == WrapMode.Default) && (m_Time > length || m_Time < 0)) { m_Playing = false; m_Time = 0; }
			}
			m_Since = Time.time;
		}
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		List<AnimationClip> m_Clips = new List<AnimationClip>();
		List<string> m_Names = new List<string>();
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip clip, string newName) { m_Clips.Add(clip); m_Names.Add(newName); }
		public AnimationClip GetClip(string name)
		{
			int i = m_Names.IndexOf(name);
			return i >= 0 ? m_Clips[i] : clip != null && clip.name == name ? clip : null;
		}
		public AnimationState this[string name]
		{
			get
			{
				if (m_States.TryGetValue(name, out AnimationState s)) return s;
				AnimationClip c = GetClip(name);
				if (c == null) return null;
				return m_States[name] = new AnimationState { m_Animation = this, clip = c, name = name };
			}
		}

		public bool isPlaying { get { foreach (string n in m_Names) if (IsPlaying(n)) return true; return clip != null && IsPlaying(clip.name); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		/// <summary>Plays the named clip and stops the others; one already playing goes on from where it is.</summary>
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) { Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState o in m_States.Values) if (o != s) { o.enabled = false; o.time = 0; }
			s.enabled = true;
			return true;
		}
		public bool Play() { return clip != null && Play(clip.name); }
		public void Stop() { foreach (AnimationState s in m_States.Values) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// <summary>Takes the size from a PNG's header; anything else fails and leaves Unity's 8x8
		/// error image.</summary>
		public bool LoadImage(byte[] data, bool markNonReadable = false)
		{
			byte[] sig = { 137, 80, 78, 71, 13, 10, 26, 10 };
			bool png = data != null && data.Length >= 24;
			for (int i = 0; png && i < sig.Length; i++) png = data[i] == sig[i];
			width = png ? BigEndian(data, 16) : 8;
			height = png ? BigEndian(data, 20) : 8;
			return png;
		}
		static int BigEndian(byte[] d, int at) { return d[at] << 24 | d[at + 1] << 16 | d[at + 2] << 8 | d[at + 3]; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX, flipY;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public sealed class GUITexture : Behaviour { }
}

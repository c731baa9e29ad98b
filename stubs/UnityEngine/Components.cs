// Stand-in for Unity's assets and engine components: textures, fonts, clips, renderers, colliders,
// animation (the clip playing and its time) and audio (what was played, and how loud).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 offset;
		public void SetTextureOffset(string propertyName, Vector2 value) { offset = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;
		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material { get { return own ?? (own = new Material { name = name }); } }
	}

	public class Collider : Component
	{
		/// <summary>A disabled collider meets nothing (see the host's touch).</summary>
		public bool enabled = true;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AnimationState
	{
		public float time;
	}

	public class Animation : Behaviour
	{
		/// <summary>The default clip, played by Play().</summary>
		public string clip = "Default";
		/// <summary>The clip playing, or null.</summary>
		public string playing;
		double since;

		public void Play() { Play(clip); }
		public void Play(string animation) { playing = animation; since = Engine.now; }
		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { playing = null; }

		/// <summary>The state of a clip; its time runs while it plays.</summary>
		public AnimationState this[string name] { get { return new AnimationState { time = playing == name ? (float)(Engine.now - since) : 0 }; } }

		internal override void CopyTo(Component clone) { ((Animation)clone).clip = clip; }
	}

	public class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Every clip played, with its volume, in order.</summary>
		public static readonly List<KeyValuePair<string, float>> played = new List<KeyValuePair<string, float>>();
		public AudioClip clip;
		public float volume = 1;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			played.Add(new KeyValuePair<string, float>(clip == null ? null : clip.name, volume));
		}
		public void Play() { PlayClipAtPoint(clip, transform.position, volume); }
	}
}

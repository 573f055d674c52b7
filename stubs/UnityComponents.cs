// Stand-in for the Unity engine's built-in components and UI: cameras, animation, sound, physics
// bodies and contacts, renderers and the UnityEngine.UI widgets, each with the members the game uses.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour { }
	public class Canvas : Behaviour { }
	public class Animator : Behaviour { }
	public class GUITexture : Behaviour { }
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}
	public class Texture2D : Texture { }

	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class AnimationState
	{
		public float speed = 1, time, length;
		internal bool playing;
	}

	/// <summary>Named clips, each with a length; a playing clip's time runs by its speed until it leaves 0..length.</summary>
	public class Animation : Behaviour
	{
		public readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		public void AddClip(string name, float length) { clips[name] = new AnimationState { length = length }; }
		public AnimationState this[string name] { get { return clips[name]; } }
		public bool isPlaying { get { return clips.Values.Any(c => c.playing); } }
		public bool IsPlaying(string name) { return clips.TryGetValue(name, out AnimationState c) && c.playing; }
		public bool Play() { return clips.Count > 0 && Play(clips.Keys.First()); }
		/// <summary>
		/// The mode is ignored and every other clip stops, as with StopAll; Unity's StopSameLayer
		/// stops only clips on the same layer.
		/// </summary>
		public bool Play(string name, PlayMode mode) { return Play(name); }
		public bool Play(string name)
		{
			if (!clips.TryGetValue(name, out AnimationState state)) return false;
			foreach (AnimationState c in clips.Values) if (c != state) c.playing = false;
			if (!state.playing && state.speed >= 0 && state.time >= state.length) state.time = 0;
			state.playing = true;
			return true;
		}
		/// <summary>
		/// There is no blend: the clip takes over at once, where Unity fades between the two clips.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		void Update()
		{
			foreach (AnimationState c in clips.Values.Where(c => c.playing))
			{
				c.time += Time.deltaTime * c.speed;
				if (c.time > c.length || c.time < 0)
				{
					c.time = Mathf.Clamp(c.time, 0, c.length);
					c.playing = false;
				}
			}
		}
	}

	/// <summary>Prints the sound its object stands for when played.</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Pause, since no clip ever ends here; in Unity it turns false
		/// when a clip that doesn't loop finishes.
		/// </summary>
		public void Play() { isPlaying = true; Engine.Print("sound", name); }
		public void Pause() { isPlaying = false; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Material
	{
		public Color color = Color.white;
		public void SetColor(string property, Color value) { color = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}
	public class Text : Graphic
	{
		public string text = "";
	}
	public class Image : Graphic { }
	public class Slider : Behaviour
	{
		public float value;
	}
}

// Stand-in of Unity's engine: plain render, audio, particle, rigidbody and animation parts that keep
// their state. Nothing is drawn or heard. Written from the calls in src/, not from Unity's sources.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Vector2 mainTextureOffset;
		public Material() { }
		public Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); mainTextureOffset = source.mainTextureOffset; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		bool own;
		/// <summary>The renderer's own copy of its material, made on first use.</summary>
		public Material material
		{
			get { if (!own) { sharedMaterial = new Material(sharedMaterial); own = true; } return sharedMaterial; }
			set { sharedMaterial = value; own = true; }
		}
	}

	public class MeshRenderer : Renderer { }

	public enum TextureFormat { RGB24, RGBA32 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		/// <summary>
		/// format and mipChain are ignored here.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		int Index(int x, int y) { return System.Math.Max(0, System.Math.Min(height - 1, y)) * width + System.Math.Max(0, System.Math.Min(width - 1, x)); }
		public void SetPixel(int x, int y, Color color) { pixels[Index(x, y)] = color; }
		public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }
		/// <summary>Reads the screen, which is blank here.</summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void Apply() { }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute;
		/// <summary>
		/// Stays true after Play or PlayOneShot until Stop is called, since no clip ever ends here,
		/// whereas Unity sets it back to false when playback finishes.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	/// <summary>A body of mass 1 that keeps its velocity; forces change it, nothing moves it.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.deltaTime : force;
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.rotation * force, mode); }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public List<Transform> mixingTransforms = new List<Transform>();
		/// <summary>
		/// The recursive argument is ignored, so only the given transform is stored.
		/// </summary>
		public void AddMixingTransform(Transform mix, bool recursive) { mixingTransforms.Add(mix); }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName }; }
		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
	}
}

// Stand-in for the Unity engine: blank assets and inert built-in components that store what is set.
using System.Collections;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal string t = "";
		public string text { get { return t; } }
	}

	public class Texture : Object
	{
		public int width { get; }
		public int height { get; }
	}
	public class Texture2D : Texture { }
	public sealed class AudioClip : Object { }
	public sealed class AnimationClip : Object { public float length { get { return 0; } } }

	public sealed class Shader : Object
	{
		/// <summary>
		/// Returns a new shader for any name, even one that matches no shader, where Unity returns
		/// null when it cannot find the shader.
		/// </summary>
		public static Shader Find(string name) { return new Shader { n = name }; }
	}

	public class Material : Object
	{
		internal Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public int renderQueue { get; set; }
		/// <summary>
		/// Both setters ignore the property name and change only the main texture's offset or
		/// scale, while Unity sets the named property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
		public void SetColor(string propertyName, Color color) { }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; }
		public Vector2[] uv { get; set; }
		public int[] triangles { get; set; }
		public void RecalculateNormals() { }
	}

	public sealed class AssetBundle : Object
	{
		Object main;
		public Object mainAsset { get { return main ?? (main = new GameObject("mainAsset", true) { ph = true }); } }
		/// <summary>
		/// Always returns null, while Unity returns the named asset when the bundle holds it.
		/// </summary>
		public Object Load(string name) { return null; }
		public Object[] LoadAll() { return new Object[0]; }
		public AssetBundleRequest LoadAsync(string name, System.Type type) { return new AssetBundleRequest { done = true, a = new GameObject(name, true) { ph = true } }; }
		public void Unload(bool unloadAllLoadedObjects) { }
		public static AssetBundle CreateFromFile(string path) { return File.Exists(path) ? new AssetBundle { n = Path.GetFileName(path) } : null; }
	}

	public class Renderer : Component
	{
		Material m;
		public Material material { get { return m ?? (m = new Material()); } set { m = value; } }
		public Material sharedMaterial { get { return material; } }
		public Material[] materials { get; } = new Material[0];
		public Material[] sharedMaterials { get; } = new Material[0];
	}
	public class MeshRenderer : Renderer { }
	public sealed class MeshFilter : Component { public Mesh mesh { get; set; } }

	public sealed class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 1;
		public float aspect { get; } = 1.5f;
		/// <summary>
		/// Both conversions return the point unchanged, with none of Unity's camera projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	// Nothing is simulated: a system plays until stopped and is never alive.
	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool isPaused { get; private set; }
		public bool enableEmission { get; set; } = true;
		public float startRotation { get; set; }
		public void Play() { isPlaying = true; isPaused = false; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { isPlaying = isPaused = false; }
		public void Pause(bool withChildren) { isPaused = true; isPlaying = false; }
		public bool IsAlive(bool withChildren) { return false; }
	}

	// Clips take no time: nothing is ever playing.
	public sealed class Animation : Behaviour, IEnumerable
	{
		public bool isPlaying { get { return false; } }
		public void Play() { }
		public void Play(string animation) { }
		public void Stop() { }
		public IEnumerator GetEnumerator() { return new AnimationState[0].GetEnumerator(); }
	}
	public sealed class AnimationState { public float time { get; set; } }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1;
		public void Play() { }
	}
	public class Collider : Component { public bool enabled { get; set; } = true; }
	public sealed class BoxCollider : Collider { }
	public sealed class Rigidbody : Component
	{
		public bool useGravity { get; set; } = true;
		public void AddForce(Vector3 force) { }
	}
	public sealed class TextMesh : Component
	{
		public string text { get; set; }
		public Color color { get; set; } = Color.white;
	}
}

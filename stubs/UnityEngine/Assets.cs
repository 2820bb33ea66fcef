// Stand-in for Unity's engine (UnityEngine), which no registry serves: art, audio, light, animation and
// camera components. They hold their data; nothing is drawn. Played sounds are printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T)); }
	}

	public class Texture : Object
	{
		public int width = 1, height = 1;
		public TextureWrapMode wrapMode;
		public FilterMode filterMode;
	}
	public enum TextureWrapMode { Repeat, Clamp }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height) { }
		/// <summary>
		/// Coordinates outside the texture are always clamped to the edge here, whatever wrapMode
		/// is set; Unity clamps or repeats them according to the texture's wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public Color[] GetPixels(int x, int y, int w, int h)
		{
			Color[] block = new Color[w * h];
			for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) block[j * w + i] = GetPixel(x + i, y + j);
			return block;
		}
		public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
	}

	public class Shader : Object
	{
		/// <summary>
		/// A new Shader is returned for any name here, so the result is never null; Unity gives
		/// null for a shader it can't find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name; shader = source.shader; color = source.color;
			foreach (var kv in source.textures) textures[kv.Key] = kv.Value;
			foreach (var kv in source.offsets) offsets[kv.Key] = kv.Value;
			foreach (var kv in source.scales) scales[kv.Key] = kv.Value;
		}
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		public Texture GetTexture(string prop) { Texture t; return textures.TryGetValue(prop, out t) ? t : null; }
		public void SetTexture(string prop, Texture t) { textures[prop] = t; }
		public Vector2 GetTextureOffset(string prop) { Vector2 v; return offsets.TryGetValue(prop, out v) ? v : Vector2.zero; }
		public void SetTextureOffset(string prop, Vector2 v) { offsets[prop] = v; }
		public Vector2 GetTextureScale(string prop) { Vector2 v; return scales.TryGetValue(prop, out v) ? v : Vector2.one; }
		public void SetTextureScale(string prop, Vector2 v) { scales[prop] = v; }
		/// <summary>
		/// Only the "_Color" name is stored here, and other names are ignored; Unity keeps a colour
		/// for each property name.
		/// </summary>
		public void SetColor(string prop, Color c) { if (prop == "_Color") color = c; }
		/// <summary>
		/// The one stored colour comes back whatever name is asked for.
		/// </summary>
		public Color GetColor(string prop) { return color; }
		/// <summary>
		/// The value is dropped here, unlike Unity, which stores it on the material.
		/// </summary>
		public void SetFloat(string prop, float v) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true, castShadows, receiveShadows;
		Material[] mats = new Material[1];
		bool instanced;
		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
		public Material[] sharedMaterials { get { return mats; } set { mats = value; } }
		/// <summary>As Unity's: the first read gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (!instanced && mats.Length > 0)
				{
					mats[0] = mats[0] != null ? new Material(mats[0]) : new Material((Shader)null);
					instanced = true;
				}
				return mats.Length > 0 ? mats[0] : null;
			}
			set { sharedMaterial = value; instanced = true; }
		}
		/// <summary>
		/// Unlike Unity, where reading materials gives the renderer its own copies of all its
		/// materials, this returns the array as it stands, with the shared materials in it.
		/// </summary>
		public Material[] materials { get { return mats; } set { mats = value; } }
		/// <summary>
		/// The bounds here are the transform's position and lossy scale, not the world box around
		/// the mesh that Unity gives.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 p) { }
		public void SetVertexCount(int count) { }
		public void SetWidth(float start, float end) { }
	}

	public class Mesh : Object
	{
		/// <summary>
		/// These are plain fields, so reading vertices gives the stored array itself, and changing
		/// an element changes the mesh. Unity's getters return copies. The copy made by
		/// MeshFilter.mesh also shares these arrays with the shared mesh.
		/// </summary>
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
	}
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		bool instanced;
		/// <summary>As Unity's: the first read gives this filter its own copy of the shared mesh.</summary>
		public Mesh mesh
		{
			get
			{
				if (!instanced)
				{
					Mesh m = new Mesh();
					if (sharedMesh != null) { m.name = sharedMesh.name; m.vertices = sharedMesh.vertices; m.uv = sharedMesh.uv; m.triangles = sharedMesh.triangles; }
					sharedMesh = m;
					instanced = true;
				}
				return sharedMesh;
			}
			set { sharedMesh = value; instanced = true; }
		}
	}

	public class Font : Object { }

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material;
		public Font font;
		public int fontSize;
		public Color color = Color.white;
		public Vector2 pixelOffset;
		public TextAnchor anchor;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds; the host gives its placeholder clips a length.</summary>
		public float length = 60f;
	}
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f, minDistance = 1f, maxDistance = 500f, panLevel = 1f, spread;
		float volumeValue = 1f;
		/// <summary>As Unity, the volume stays between 0 and 1.</summary>
		public float volume { get { return volumeValue; } set { volumeValue = Mathf.Clamp01(value); } }
		public bool loop, mute, playOnAwake = true, ignoreListenerVolume;
		public AudioRolloffMode rolloffMode;
		bool playing;
		float startTime;

		static void Print(string what, AudioClip c, float vol)
		{
			Engine.output.WriteLine("Sound: " + what + " " + (c != null ? c.name : "(none)") + " at volume " + vol.ToString("0.##"));
		}
		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.realtimeSinceStartup - startTime < clip.length); }
		}
		public float time { get { return isPlaying ? Time.realtimeSinceStartup - startTime : 0f; } set { startTime = Time.realtimeSinceStartup - value; } }
		public void Play()
		{
			playing = true;
			startTime = Time.realtimeSinceStartup;
			Print("play", clip, volume);
		}
		/// <summary>
		/// The delay is ignored and the sound starts at once; Unity waits that many samples before
		/// starting it.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale) { Print("play once", c, volume * volumeScale); }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { PlayClipAtPoint(c, position, 1f); }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { Print("play at point", c, volume); }
	}
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public enum LightType { Spot, Directional, Point }
	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public float intensity = 1f, range = 10f, spotAngle = 30f;
		public Color color = Color.white;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public class AnimationState
	{
		public string name;
		public float speed = 1f, time, weight, length = 1f;
		public WrapMode wrapMode;
		public bool enabled;
		public void AddMixingTransform(Transform mix) { }
	}
	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	/// <summary>Plays named clips: isPlaying holds for the clip's length (one second by default), or always when it loops.</summary>
	public class Animation : Behaviour, System.Collections.IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;
		float started;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// A state is made for any name here, so the result is never null; Unity gives null
				// for a clip the Animation does not hold.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool isPlaying
		{
			get
			{
				if (current == null) return false;
				AnimationState s = this[current];
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || Time.time - started < s.length / Mathf.Max(0.01f, Mathf.Abs(s.speed));
			}
		}
		public bool IsPlaying(string name) { return current == name && isPlaying; }
		public bool Play() { return Play(clip != null ? clip.name : "default"); }
		/// <summary>
		/// Any name plays and true is always returned; Unity returns false when there is no such
		/// clip to play.
		/// </summary>
		public bool Play(string name) { current = name; started = Time.time; this[name].enabled = true; return true; }
		/// <summary>
		/// No blending happens here: the named clip simply starts at once, as Play does.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void Stop() { current = null; }
		public void Stop(string name) { if (current == name) current = null; }
		public void Rewind() { started = Time.time; }
		public System.Collections.IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
	}

	public class ParticleSystem : Component
	{
		public bool loop = true, playOnAwake = true, enableEmission = true;
		public float emissionRate = 10f, startSpeed = 5f, startSize = 1f, startLifetime = 5f;
		public Color startColor = Color.white;
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Clear() { }
		public void Emit(int count) { }
	}
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission, maxEmission;
		public void Emit() { }
		public void ClearParticles() { }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	/// <summary>One fixed top-down view: screen x follows world x, screen y (from the bottom) world z, around the camera's position.</summary>
	public class Camera : Behaviour
	{
		public const float pixelsPerUnit = 20f;
		public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, aspect = 16f / 9f;
		public bool orthographic;
		public Rect rect = new Rect(0, 0, 1, 1);
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public int cullingMask = -1;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }

		Vector2 ScreenCenter { get { Rect r = pixelRect; return new Vector2(r.x + r.width / 2f, r.y + r.height / 2f); } }
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			Vector2 m = ScreenCenter;
			return new Ray(new Vector3(c.x + (p.x - m.x) / pixelsPerUnit, c.y, c.z + (p.y - m.y) / pixelsPerUnit), Vector3.down);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Ray r = ScreenPointToRay(p);
			return r.GetPoint(p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			Vector2 m = ScreenCenter;
			return new Vector3((w.x - c.x) * pixelsPerUnit + m.x, (w.z - c.z) * pixelsPerUnit + m.y, c.y - w.y);
		}
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 s = WorldToScreenPoint(w);
			// The screen point is divided by the whole screen size; Unity measures the viewport
			// against the camera's own rect.
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}
	}

	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f);
		public static bool fog;
		public static Color fogColor = Color.grey;
		public static float fogDensity = 0.01f, fogStartDistance, fogEndDistance = 300f;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static Material skybox;
	}

	public static class Resources
	{
		/// <summary>No asset is shipped: a loaded asset is a blank placeholder of its kind, named by its path.</summary>
		public static Object Load(string path) { return new Texture2D(1, 1) { name = "" }; }
		public static Object Load(string path, Type type)
		{
			// A new object of the type is made for any path; Unity gives null when the path holds
			// no such asset.
			Object o = type == typeof(Object) ? new Texture2D(1, 1) : (Object)Activator.CreateInstance(type, true);
			o.name = "";
			return o;
		}
	}

	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public readonly string menuItem; public ContextMenu(string itemName) { menuItem = itemName; } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.SocialPlatforms
{
	// The scripts import this namespace without using any of it.
	internal static class Unused { }
}

// Stand-in for the Unity engine: time, random, player prefs, application, resources, web requests, input and screen.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public sealed class Time
	{
		internal static double t, u;
		internal static float dt;
		internal static Stopwatch clock = Stopwatch.StartNew();
		// the real clock, but never behind the unscaled time of the frames the host has run
		public static float realtimeSinceStartup { get { return (float)Math.Max(clock.Elapsed.TotalSeconds, u); } }
		public static float deltaTime { get { return dt; } }
		public static float timeScale { get; set; } = 1;
		public static float time { get { return (float)t; } }
	}

	public sealed class Random
	{
		static readonly System.Random r = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : r.Next(min, max); }
		/// <summary>
		/// Never returns max itself, because NextDouble stays below 1; Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)r.NextDouble() * (max - min); }
	}

	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> d;
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;

		internal static void Load()
		{
			d = new Dictionary<string, object>();
			if (!File.Exists(StandIn.PlayerPrefsPath)) return;
			foreach (var l in File.ReadAllLines(StandIn.PlayerPrefsPath).Select(x => x.Split('\t')).Where(x => x.Length == 3))
			{
				var v = Uri.UnescapeDataString(l[2]);
				d[Uri.UnescapeDataString(l[1])] = l[0] == "i" ? int.Parse(v, inv) : l[0] == "f" ? float.Parse(v, inv) : (object)v;
			}
		}
		static Dictionary<string, object> D { get { if (d == null) Load(); return d; } }
		/// <summary>
		/// Every set or delete rewrites the whole file at once, whereas Unity writes its
		/// preferences on quit or on Save.
		/// </summary>
		static void Set(string key, object v)
		{
			if (v == null) D.Remove(key); else D[key] = v;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(StandIn.PlayerPrefsPath)));
			File.WriteAllLines(StandIn.PlayerPrefsPath, d.Select(x => (x.Value is int ? "i" : x.Value is float ? "f" : "s") + "\t"
				+ Uri.EscapeDataString(x.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(x.Value, inv))));
		}
		static T Get<T>(string key, T def) { object v; return D.TryGetValue(key, out v) && v is T ? (T)v : def; }

		public static bool HasKey(string key) { return D.ContainsKey(key); }
		public static void DeleteKey(string key) { Set(key, null); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static void SetFloat(string key, float value) { Set(key, value); }
	}

	public sealed class Application
	{
		internal static string level = "";
		static string Dir(string n)
		{
			// Each path is a folder made under the system's temporary directory, not the player's
			// own data folders.
			var p = Path.Combine(Path.GetTempPath(), "StandIn", n);
			Directory.CreateDirectory(p);
			return p;
		}
		public static string dataPath { get { return Dir("Data"); } }
		public static string streamingAssetsPath { get { return Dir("StreamingAssets"); } }
		public static string temporaryCachePath { get { return Dir("Cache"); } }
		public static string persistentDataPath { get { return Dir("Persistent"); } }
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isWebPlayer { get { return false; } }
		public static string loadedLevelName { get { return level; } }
		public static int targetFrameRate { set { } }
		public static ThreadPriority backgroundLoadingPriority { set { } }
		public static void LoadLevel(string name) { StandIn.LoadLevel(name, false, null); }
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			var a = new AsyncOperation();
			StandIn.LoadLevel(levelName, true, a);
			return a;
		}
		public static void Quit() { StandIn.QuitRequested = true; }
	}

	public sealed class Resources
	{
		public static Object Load(string path) { return StandIn.Load(path, null); }
		public static Object Load(string path, Type systemTypeInstance) { return StandIn.Load(path, systemTypeInstance); }
		public static Object[] LoadAll(string path) { return StandIn.LoadAll(path); }
		public static Object[] LoadAll(string path, Type systemTypeInstance) { return LoadAll(path).Where(systemTypeInstance.IsInstanceOfType).ToArray(); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1 : 0; } }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		internal Object a;
		public Object asset { get { return a; } }
	}

	// Reads file:// URLs and plain paths from disk at once; any web URL fails, as with no network.
	public class WWW
	{
		readonly byte[] b;
		readonly string e;
		AssetBundle ab;
		public WWW(string url)
		{
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)) { e = "Could not resolve host: no network"; return; }
			try { b = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring(7) : url); }
			catch (Exception x) { e = x.Message; }
		}
		public string error { get { return e; } }
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }
		public byte[] bytes { get { return b ?? new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// Gives an empty bundle whenever no error occurred; the bytes that were read are never
		/// parsed as a bundle.
		/// </summary>
		public AssetBundle assetBundle { get { return e != null ? null : ab ?? (ab = new AssetBundle()); } }
	}

	public sealed class Debug
	{
		/// <summary>
		/// Writes only to standard output, and only while StandIn.Log is set.
		/// </summary>
		public static void Log(object message) { if (StandIn.Log) Console.Out.WriteLine(message); }
		public static void LogWarning(object message) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
	}

	public sealed class Input
	{
		/// <summary>
		/// No input device exists here: there are no touches and no buttons or keys down, and the
		/// mouse is always at the origin.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static Touch GetTouch(int index) { return new Touch(); }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public struct Touch
	{
		public TouchPhase phase { get { return TouchPhase.Began; } }
		public Vector2 position { get { return Vector2.zero; } }
	}

	public sealed class Screen
	{
		/// <summary>
		/// A fixed size, not the real display's.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static int sleepTimeout { set { } }
	}

	public sealed class SleepTimeout { public const int NeverSleep = -1; }

	public sealed class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "standin-device"; } }
	}

	public sealed class GUILayout
	{
		/// <summary>
		/// Never reports a click and draws nothing.
		/// </summary>
		public static bool Button(string text) { return false; }
	}

	// Reached only on Android; inert here.
	public class AndroidJavaObject
	{
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
		public void Call(string methodName, params object[] args) { }
		public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}

	public sealed class HideInInspector : Attribute { }
	public sealed class SerializeField : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class RequireComponent : Attribute
	{
		internal Type t;
		public RequireComponent(Type requiredComponent) { t = requiredComponent; }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, WP8Player }
	public enum ThreadPriority { Low, High }
	public enum TouchPhase { Began, Moved, Ended }
	public enum KeyCode { T }
	public enum WrapMode { Once = 1, Loop = 2 }
	public enum Space { World }
}

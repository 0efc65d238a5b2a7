// Stand-in for the Unity engine's services: Time, PlayerPrefs (in memory), Resources, Input, Debug, Screen,
// Application and settings, and the inspector attributes. Values the engine would read from the device are
// set by the host (Host.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 0.02f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process here, while Unity saves them to disk so they
		/// remain between runs.
		/// </summary>
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int v) => values[key] = v;
		public static void SetFloat(string key, float v) => values[key] = v;
		public static int GetInt(string key, int def = 0) => values.TryGetValue(key, out object v) && v is int i ? i : def;
		public static float GetFloat(string key, float def = 0) => values.TryGetValue(key, out object v) && v is float f ? f : def;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) => assets.TryGetValue(path, out Object o) ? o : null;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();
		public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
		public static bool GetButton(string name) => held.Contains(name);
		public static bool GetButtonDown(string name) => pressed.Contains(name);
		internal static void EndFrame() => pressed.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which shows the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 a, Vector3 b) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawCube(Vector3 c, Vector3 s) { }
		public static void DrawWireCube(Vector3 c, Vector3 s) { }
		public static void DrawSphere(Vector3 c, float r) { }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		public static float dpi { get; internal set; } = 96;
		public static int sleepTimeout { get; set; }
	}
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class QualitySettings
	{
		public static int level { get; private set; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
	}
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
	}
	public static class RenderSettings
	{
		public static bool fog { get; set; }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	/// <summary>
	/// The constructor arguments are dropped here, while Unity keeps them in public fields such as
	/// header, height, min and max.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public class MinAttribute : Attribute { public MinAttribute(float min) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

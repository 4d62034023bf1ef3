// Stand-in for Unity's runtime services: Time, Input and KeyCode, Application, SceneManager, Debug,
// WWW and the inspector attributes. Plain; the host drives time and sets input.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale; time += deltaTime;
			// Each frame's scaled step replaces fixedDeltaTime, and a frame with a zero step keeps
			// the old value. Unity keeps fixedDeltaTime at its set value regardless of frame time.
			fixedDeltaTime = deltaTime > 0 ? deltaTime : fixedDeltaTime;
		}
		internal static void Reset() { time = deltaTime = 0; timeScale = 1f; fixedDeltaTime = 0.02f; }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, Mouse0, Mouse1
	}

	/// <summary>Keyboard, buttons and axes; the host presses and releases them between frames.</summary>
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void SetKey(KeyCode k, bool pressed) { Set("key:" + k, pressed); }
		public static void SetButton(string b, bool pressed) { Set("btn:" + b, pressed); }
		public static void SetAxis(string a, float v) { axes[a] = v; }
		static void Set(string id, bool pressed)
		{
			if (pressed && held.Add(id)) down.Add(id);
			if (!pressed) held.Remove(id);
		}
		internal static void EndFrame() { down.Clear(); }
		internal static void Reset() { held.Clear(); down.Clear(); axes.Clear(); }

		public static bool GetKey(KeyCode k) { return held.Contains("key:" + k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains("key:" + k); }
		public static bool GetButton(string b) { return held.Contains("btn:" + b); }
		public static bool GetButtonDown(string b) { return down.Contains("btn:" + b); }
		/// <summary>An axis the host set, else the arrow keys for Horizontal and Vertical.</summary>
		public static float GetAxis(string a)
		{
			float v;
			if (axes.TryGetValue(a, out v) && v != 0f) return v;
			if (a == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
			if (a == "Vertical") return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
			return 0f;
		}
	}


	public static class Application
	{
		internal static string persistentDataPathField, loadedLevelNameField = "";
		public static string persistentDataPath
		{
			get
			{
				// A new temporary folder is made on first use and is reset by Reset, unlike
				// Unity's path, which stays the same for an application across runs.
				if (persistentDataPathField == null) { persistentDataPathField = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N")); Directory.CreateDirectory(persistentDataPathField); }
				return persistentDataPathField;
			}
		}
		public static string loadedLevelName { get { return loadedLevelNameField; } }
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void OpenURL(string url) { Engine.opened.Add(url); }
		public static void Quit() { Engine.QuitCalled = true; }
		internal static void Reset() { persistentDataPathField = null; loadedLevelNameField = ""; }
	}

	public static class Debug
	{
		/// <summary>When false (the default) the engine keeps Debug.Log quiet; errors still print.</summary>
		public static bool Verbose;
		public static void Log(object m) { if (Verbose) Console.WriteLine(m); }
		public static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Console.Error.WriteLine("exception: " + e.GetType().Name + ": " + e.Message + " " + at);
		}
	}

	/// <summary>There is no network or image decoder here: the texture is a blank placeholder.</summary>
	public class WWW
	{
		public WWW(string url) { }
		public Texture2D texture { get { return new Texture2D(8, 8); } }
		public void Dispose() { }
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) { Application.LoadLevel(name); }
	}
}

// Stand-in for the Unity engine: its static services (log, screen, time, input, application,
// player preferences) and the Android Java bridge. The host (Host.cs) sets what a device would.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine("  [log] " + message);
		}

		public static void LogError (object message) {
			Console.WriteLine("  [error] " + message);
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode {
		Escape = 27
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains(key);
		}
	}

	public enum NetworkReachability {
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application {
		public static int loadedLevel = 1;
		public static string loadedLevelName = "Level1";
		public const bool isEditor = false;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		// Engine scenes are not written: the level asked for is only recorded, in Host.requestedLevel.
		public static void LoadLevel (int index) {
			Host.requestedLevel = index;
		}

		public static void LoadLevel (string name) {
			Host.requestedLevel = name;
		}
	}

	// Kept in memory only.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	// There is no Android Java side here: a static call is only logged.
	public class AndroidJavaClass {
		readonly string className;

		public AndroidJavaClass (string className) {
			this.className = className;
		}

		public void CallStatic (string methodName, params object[] args) {
			Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}

namespace UnityEngine.UI {
}

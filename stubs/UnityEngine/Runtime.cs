// A plain stand-in of Unity's engine (UnityEngine), not Unity itself: time, input, screen, log,
// levels, coroutines and web requests as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input {
		internal static bool pressed;
		internal static List<KeyCode> keys = new List<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static string openedURL { get; internal set; }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		// No scenes are written: the level's name is recorded and every object not kept is destroyed.
		public static void LoadLevel(string name) {
			Debug.Log("LoadLevel " + name);
			loadedLevelName = name;
			foreach (GameObject g in Engine.objects.ToArray())
				if (g.transform.parent == null && !g.keep) Object.Destroy(g);
		}

		public static void OpenURL(string url) {
			Debug.Log("OpenURL " + url);
			openedURL = url;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction {
		internal bool done;
	}

	public sealed class HideInInspector : Attribute { }

	// Reads file:// addresses from disk and http(s):// ones through HttpClient, at once.
	public class WWW {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public string text { get { return bytes == null ? null : Encoding.UTF8.GetString(bytes); } }

		public WWW(string url) {
			try {
				var uri = new Uri(url);
				bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : http.GetByteArrayAsync(uri).GetAwaiter().GetResult();
			} catch (Exception e) {
				error = e.Message;
			}
		}

		// The size is read from the PNG header.
		public Texture2D texture {
			get {
				if (bytes == null || bytes.Length < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return null;
				return new Texture2D(BigEndian(16), BigEndian(20));
			}
		}
		int BigEndian(int i) { return bytes[i] << 24 | bytes[i + 1] << 16 | bytes[i + 2] << 8 | bytes[i + 3]; }
	}
}

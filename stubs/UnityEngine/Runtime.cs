// Stand-in for the Unity 4 engine's services: Time (fixed steps), Input (set by the player), Screen, PlayerPrefs
// (saved to the PLAYER_PREFS file), Application, Debug, Resources/TextAsset, WWW/WWWForm (real HTTP POST), AudioSource,
// yield instructions and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine {
	public static class Time {
		const float Step = 1f / 60f;
		public static int frameCount { get; private set; }
		public static float deltaTime { get { return Step; } }
		public static float time { get { return frameCount * Step; } }
		/// <summary>
		/// Unity counts real seconds here, whatever the frame rate; this stub returns the game time
		/// of the fixed 60 steps per second, so after 120 frames both read 2.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
		internal static void Advance() { frameCount++; }
		internal static void Reset() { frameCount = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319, Mouse0 = 323 }

	public struct Touch {
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	public static class Input {
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		/// <summary>A phone has no mouse: the game reads its touches.</summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }

		/// <summary>Player only: one touch for the next frame.</summary>
		public static void SetTouch(TouchPhase phase, Vector2 position) {
			touches.Clear();
			touches.Add(new Touch { phase = phase, position = position });
		}

		/// <summary>Player only: the key goes up in the next frame.</summary>
		public static void PressKey(KeyCode key) { keysUp.Add(key); }

		internal static void EndFrame() {
			touches.Clear();
			keysUp.Clear();
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 640 by 960, where Unity reports the device's own screen.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public static class PlayerPrefs {
		class Data {
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static string path;
		static Data data = Read();

		/// <summary>The PLAYER_PREFS file of this run; Save writes back to the file the prefs came from.</summary>
		static Data Read() {
			path = Environment.GetEnvironmentVariable("PLAYER_PREFS");
			if (string.IsNullOrEmpty(path) || !File.Exists(path)) return new Data();
			return JsonSerializer.Deserialize<Data>(File.ReadAllText(path)) ?? new Data();
		}

		internal static void Load() { data = Read(); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return data.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return data.strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Remove(key); data.ints[key] = value; }
		public static void SetString(string key, string value) { Remove(key); data.strings[key] = value; }
		static void Remove(string key) { data.ints.Remove(key); data.strings.Remove(key); }

		public static void Save() {
			if (string.IsNullOrEmpty(path)) return;
			File.WriteAllText(path, JsonSerializer.Serialize(data));
		}
	}

	public static class Application {
		public static bool isPlaying { get { return true; } }
		/// <summary>
		/// Unity opens the address in a browser; this stub only prints it.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("[url] " + url); }
		/// <summary>
		/// Unity closes the player here; this stub only records the request in Engine.QuitRequested
		/// and prints it.
		/// </summary>
		public static void Quit() { Engine.QuitRequested = true; Engine.Print("[app] quit"); }
		public static void LoadLevelAdditive(string name) {
			if (Engine.LevelLoader == null) Engine.Print("[app] no scene " + name);
			else Engine.LevelLoader(name);
		}
	}

	public static class Debug {
		public static void Log(object message) { Engine.Print("[log] " + message); }
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	/// <summary>Reads the game's Resources folder from the assemblies' embedded resources named "Resources/...".</summary>
	public static class Resources {
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		/// <summary>
		/// Every resource found comes back as a TextAsset holding its text, so Load&lt;T&gt; with
		/// any other type gives null here, where Unity would load that asset type.
		/// </summary>
		public static Object Load(string path) {
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies()) {
				if (asm.IsDynamic) continue;
				var name = asm.GetManifestResourceNames().FirstOrDefault(n => n.StartsWith("Resources/" + path + ".") || n == "Resources/" + path);
				if (name == null) continue;
				using (var reader = new StreamReader(asm.GetManifestResourceStream(name)))
					return new TextAsset { name = path, text = reader.ReadToEnd() };
			}
			return null;
		}
	}

	public class WWWForm {
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	/// <summary>A real HTTP request, answered when constructed so runs repeat exactly; the game polls isDone, which
	/// turns true on the next frame, as no request finishes within the frame that sent it.</summary>
	public class WWW : IDisposable {
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		readonly int sentFrame = Time.frameCount;
		bool answered;

		public string url { get; private set; }
		public bool isDone { get { return answered && Time.frameCount > sentFrame; } }
		public string error { get; private set; }
		public string text { get; private set; }

		public WWW(string url) : this(url, (WWWForm)null) { }

		public WWW(string url, WWWForm form) {
			this.url = url;
			try {
				var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
				using (var response = client.Send(request)) {
					using (var reader = new StreamReader(response.Content.ReadAsStream()))
						text = reader.ReadToEnd();
					if ((int)response.StatusCode >= 400) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.GetBaseException().Message;
				text = "";
			}
			answered = true;
		}

		public void Dispose() { }
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AudioClip : Object {
		public float length { get; set; } = 0.5f;
	}

	/// <summary>No sound is made: a source that plays while audible prints it.</summary>
	public class AudioSource : Behaviour {
		float startedAt = -1;
		bool paused;
		public AudioClip clip;
		public bool loop { get; set; }
		public float volume { get; set; } = 1;
		public bool mute { get; set; }

		public bool isPlaying {
			get {
				if (startedAt < 0 || paused) return false;
				return loop || Time.time < startedAt + (clip == null ? 0.5f : clip.length);
			}
		}

		public void Play() {
			startedAt = Time.time;
			paused = false;
			if (!mute && volume > 0) Engine.Print("[sound] " + name + (loop ? " plays (loop)" : " plays"));
		}
		public void Stop() { startedAt = -1; paused = false; }
		public void Pause() { if (isPlaying) paused = true; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}
}

namespace UnityEngine.SocialPlatforms {
	/// <summary>Only `using`-ed by the game; the namespace must exist.</summary>
	public interface ISocialPlatform { }
}

// Stand-in for the Unity engine's player loop and its static services: Time, Random, Resources, SceneManager,
// Application, PlayerPrefs, WWW and WWWForm.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	// The host's call: one frame over the scene's active objects and enabled scripts.
	public static class PlayerLoop {
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			var scripts = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject.scene.ToArray()) {
				foreach (Component c in g.components) {
					if (c is MonoBehaviour b) scripts.Add(b);
				}
			}
			foreach (MonoBehaviour b in scripts) {
				if (!b.running) {
					b.onEnabled = false;
					continue;
				}
				if (!b.awoken) {
					b.awoken = true;
					b.Call("Awake");
				}
				if (!b.onEnabled) {
					b.onEnabled = true;
					b.Call("OnEnable");
				}
			}
			foreach (MonoBehaviour b in scripts) {
				if (b.running && !b.started) {
					b.started = true;
					b.Call("Start");
				}
			}
			Send(scripts, "FixedUpdate");
			Send(scripts, "Update");
			foreach (MonoBehaviour b in scripts) {
				if (b.running) b.StepCoroutines();
			}
			Send(scripts, "LateUpdate");
			PhotonNetwork.Serialize();
		}

		static void Send(List<MonoBehaviour> scripts, string message) {
			foreach (MonoBehaviour b in scripts) {
				if (b.running && b.started) b.Call(message);
			}
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Resources {
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		// The host's call: the object becomes an asset, out of the scene, loaded by its name.
		public static void Add(GameObject asset) {
			asset.Leave();
			loaded[asset.name] = asset;
		}

		public static GameObject Load(string path) { return loaded[path]; }
	}

	public enum SystemLanguage { English, Russian }

	public static class Application {
		// The machine's language, as .NET reads it from LANG into the current UI culture.
		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; }
		}
	}

	// An in-memory store, empty at start.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	// The game-server stand-in reads no fields.
	public class WWWForm {
		public void AddField(string fieldName, int i) { }
	}

	// Hands the request to the game-server stand-in, with no network; a coroutine that yields it resumes next frame.
	public class WWW {
		public string text { get; }
		public WWW(string url, WWWForm form) { text = GameServer.Answer(url); }
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active;
		public static Scene GetActiveScene() { return active; }

		// Every object not kept by DontDestroyOnLoad goes with the old scene.
		public static void LoadScene(string sceneName) {
			active.name = sceneName;
			foreach (GameObject g in GameObject.scene.ToArray()) {
				if (!g.kept && g.transform.parent == null && !g.destroyed) Object.Destroy(g);
			}
		}
	}
}

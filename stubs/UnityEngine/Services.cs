// Stand-in for Unity's engine: PlayerPrefs (kept in memory), Resources (the assets that the host
// part added) and Application (scene loads). Scenes are not written, so a load brings nothing in.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {

		internal static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static void SetString (string key, string value) {
			values [key] = value;
		}

		public static string GetString (string key, string defaultValue) {
			object value;
			return values.TryGetValue (key, out value) ? (string)value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static int GetInt (string key, int defaultValue) {
			object value;
			return values.TryGetValue (key, out value) ? (int)value : defaultValue;
		}

		public static void Save () {
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Resources {

		/// <summary>
		/// The asset that the host part added under that path, else a blank placeholder (missing art).
		/// </summary>
		public static Object Load (string path) {
			Object asset;
			if (Host.assets.TryGetValue (path, out asset)) {
				return asset;
			}
			GameObject placeholder = new GameObject (path);
			placeholder.asset = true;
			return placeholder;
		}
	}

	public static class Application {

		public static string loadedLevelName { get; private set; }

		/// <summary>
		/// Keeps the name and removes every object that DontDestroyOnLoad does not keep.
		/// </summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			foreach (GameObject go in Host.objects.Where (o => o.transform.parent == null && o.inScene && !o.kept).ToArray ()) {
				Object.Destroy (go);
			}
		}
	}
}

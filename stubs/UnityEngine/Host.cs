// The host loop of this stand-in, in Unity's place (not Unity's API): it wakes scripts, steps
// frames in game time (Start, Update, due Invokes, LateUpdate), holds the assets that Resources.Load
// finds, and resets the engine between tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Host {

		internal class Invocation {
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Invocation> invokes = new List<Invocation> ();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		internal static double now;

		/// <summary>
		/// Holds the object as an asset under that path: it is not in the scene and never wakes.
		/// </summary>
		public static void AddAsset (string path, Object asset) {
			GameObject go = asset as GameObject;
			if (go != null) {
				go.asset = true;
				go.active = true;
			}
			assets [path] = asset;
		}

		/// <summary>
		/// One frame: time moves on by frameTime, scaled by Time.timeScale.
		/// </summary>
		public static void Step (float frameTime = 0.02f) {
			Time.deltaTime = frameTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour script in running (s => !s.started)) {
				script.started = true;
				call (script, "Start");
			}
			foreach (MonoBehaviour script in running (s => s.started)) {
				call (script, "Update");
			}
			foreach (Invocation invocation in invokes.Where (i => i.due <= now + 1e-6).OrderBy (i => i.due).ToArray ()) {
				if (invokes.Remove (invocation)) {
					call (invocation.target, invocation.method);
				}
			}
			foreach (MonoBehaviour script in running (s => s.started)) {
				call (script, "LateUpdate");
			}
		}

		/// <summary>
		/// Steps frames until that much game time has passed.
		/// </summary>
		public static void Run (float seconds) {
			double end = now + seconds;
			while (now < end - 1e-6) {
				Step ();
			}
		}

		/// <summary>
		/// Removes every object, asset, pending Invoke and saved pref, and sets time back to 0.
		/// </summary>
		public static void Reset () {
			foreach (GameObject go in objects.Where (o => o.transform.parent == null).ToArray ()) {
				Object.Destroy (go);
			}
			objects.Clear ();
			invokes.Clear ();
			assets.Clear ();
			PlayerPrefs.DeleteAll ();
			now = 0;
			Time.timeScale = 1;
		}

		static MonoBehaviour[] running (Func<MonoBehaviour, bool> which) {
			return objects.Where (o => o.inScene && o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ())
				.Where (s => s.awoken && s.enabled && which (s)).ToArray ();
		}

		/// <summary>
		/// Awake for the scripts of an active object of the scene and its active children that have
		/// not woken yet, parents first.
		/// </summary>
		internal static void wake (GameObject go) {
			if (!go.inScene || !go.activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!script.awoken && !go.destroyed) {
					script.awoken = true;
					call (script, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				wake (child.gameObject);
			}
		}

		/// <summary>
		/// Calls the script's method of that name, private too, if it has one and is not destroyed.
		/// </summary>
		internal static bool call (MonoBehaviour script, string methodName) {
			MethodInfo method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null || (script.destroyed && methodName != "OnDestroy")) {
				return false;
			}
			try {
				method.Invoke (script, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			return true;
		}
	}
}

// Stand-in for Unity's engine (UnityEngine.GameObject): an object of the scene or an asset, with its
// transform and components; only the members that src/ calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public sealed class GameObject : Object {

		public string tag = "Untagged";
		internal bool active = true;
		internal bool asset;
		internal bool kept;
		internal List<Component> components = new List<Component> ();

		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			Host.objects.Add (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Objects held as assets are not in the scene: they never wake, update or get found.
		/// </summary>
		internal bool inScene {
			get { return !destroyed && !transform.root.gameObject.asset; }
		}

		/// <summary>
		/// Activating wakes the scripts of this object and its active children that have not woken.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
			Host.wake (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Host.wake (this);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () {
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// This object's and its children's components, depth first, active objects only.
		/// </summary>
		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T> ();
			if (activeInHierarchy) {
				found.AddRange (components.OfType<T> ());
				foreach (Transform child in transform.children) {
					found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
				}
			}
			return found.ToArray ();
		}

		/// <summary>
		/// Calls the method on every script of this object that has it; with none it logs an error.
		/// </summary>
		public void SendMessage (string methodName) {
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToArray ()) {
				received |= Host.call (script, methodName);
			}
			if (!received) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.objects.FirstOrDefault (o => o.tag == tag && o.inScene && o.activeInHierarchy);
		}
	}
}

// Stand-in for Unity's engine (UnityEngine.Component, Behaviour, MonoBehaviour): what scripts and
// components share; the host loop in Host.cs calls the scripts' Awake, Start, Update and Invokes.

namespace UnityEngine {

	public class Component : Object {

		public GameObject gameObject;
		internal bool awoken;
		internal bool started;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		/// <summary>
		/// Calls the method of that name, private too, after the delay in game time.
		/// </summary>
		public void Invoke (string methodName, float time) {
			Host.invokes.Add (new Host.Invocation { target = this, method = methodName, due = Host.now + time });
		}
	}
}

// Stand-in for Unity's engine (UnityEngine.Transform): place, size and turn of an object, and its
// children. Nothing is rendered, so a child's position is its parent's plus its localPosition.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {

		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		/// <summary>
		/// As in Unity, a new parent keeps the object where it stands in the world.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = world;
			}
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion localRotation {
			get { return Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z); }
			set { eulerAngles = value.eulerAngles; }
		}

		/// <summary>
		/// Turns the object so that its forward axis points at the target (no roll).
		/// </summary>
		public void LookAt (Transform target, Vector3 worldUp) {
			Vector3 d = target.position - position;
			double yaw = Math.Atan2 (d.x, d.z) * 180 / Math.PI;
			double pitch = Math.Atan2 (-d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * 180 / Math.PI;
			localRotation = Quaternion.Euler ((float)pitch, (float)yaw, 0);
		}
	}
}

// Stand-in for Unity's engine (UnityEngine.Object): names, copies and removal of engine objects.
// Unity is not to be had here; only the members that src/ calls, run by the host loop in Host.cs.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		private string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// As in Unity, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator == (Object a, Object b) {
			bool aGone = ReferenceEquals (a, null) || a.destroyed;
			bool bGone = ReferenceEquals (b, null) || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Copies a GameObject with its children and components, references inside the copy pointing
		/// at the copy; any other object is copied as it is.
		/// </summary>
		public static Object Instantiate (Object original) {
			GameObject source = original as GameObject;
			if (source == null) {
				Object copy = (Object)original.MemberwiseClone ();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject clone = copyTree (source, map);
			clone.name = source.name + "(Clone)";
			foreach (Object o in map.Values) {
				if (o is Component) {
					remap (o, map);
				}
			}
			Host.wake (clone);
			return clone;
		}

		static GameObject copyTree (GameObject source, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			map [source] = copy;
			map [source.transform] = copy.transform;
			foreach (Component component in source.components) {
				Component c = (Component)component.MemberwiseClone ();
				c.gameObject = copy;
				c.awoken = c.started = false;
				copy.components.Add (c);
				map [component] = c;
			}
			foreach (Transform child in source.transform.children) {
				Transform t = copyTree (child.gameObject, map).transform;
				t.parentTransform = copy.transform;
				copy.transform.children.Add (t);
			}
			return copy;
		}

		static void remap (Object target, Dictionary<Object, Object> map) {
			for (System.Type type = target.GetType (); type != typeof(Component); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue (target);
					Object mapped;
					if (value is Object && map.TryGetValue ((Object)value, out mapped)) {
						field.SetValue (target, mapped);
					} else if (value is Object[]) {
						Object[] array = (Object[])((Object[])value).Clone ();
						for (int i = 0; i < array.Length; i++) {
							if (!ReferenceEquals (array [i], null) && map.TryGetValue (array [i], out mapped)) {
								array [i] = mapped;
							}
						}
						field.SetValue (target, array);
					}
				}
			}
		}

		/// <summary>
		/// Removes the object at once: a GameObject goes with its children, and each woken script
		/// gets OnDestroy and loses its pending Invokes.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj == null) {
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null) {
				obj.destroyed = true;
				return;
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				Destroy (child.gameObject);
			}
			go.destroyed = go.transform.destroyed = true;
			Transform parent = go.transform.parentTransform;
			if (!ReferenceEquals (parent, null)) {
				parent.children.Remove (go.transform);
			}
			Host.objects.Remove (go);
			foreach (Component component in go.components) {
				component.destroyed = true;
				MonoBehaviour script = component as MonoBehaviour;
				if (!ReferenceEquals (script, null) && script.awoken) {
					Host.call (script, "OnDestroy");
				}
			}
			Host.invokes.RemoveAll (i => ReferenceEquals (i.target.gameObject, go));
		}

		/// <summary>
		/// Keeps the object's root through Application.LoadLevel.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).transform.root.gameObject.kept = true;
		}
	}
}

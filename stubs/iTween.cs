// A small working replacement for iTween: ScaleFrom and MoveFrom set the values given and bring the
// object back over time (looptype "loop" starts again); FadeTo runs for its time (nothing is drawn,
// so there is no alpha), then sends oncomplete. Easing is not modelled.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	private Hashtable args;
	private string kind;
	private Vector3 from, to;
	private float time, elapsed;

	/// <summary>
	/// Pairs of key and value; keys are read in any case.
	/// </summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void ScaleFrom (GameObject target, Hashtable args) {
		launch (target, args, "scale");
	}

	public static void MoveFrom (GameObject target, Hashtable args) {
		launch (target, args, args.Contains ("islocal") && (bool)args ["islocal"] ? "local" : "position");
	}

	public static void FadeTo (GameObject target, Hashtable args) {
		launch (target, args, "fade");
	}

	static void launch (GameObject target, Hashtable args, string kind) {
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.kind = kind;
		tween.time = args.Contains ("time") ? Convert.ToSingle (args ["time"]) : 1;
		if (kind != "fade") {
			tween.to = tween.current ();
			tween.from = new Vector3 (tween.value ("x", tween.to.x), tween.value ("y", tween.to.y), tween.value ("z", tween.to.z));
			tween.apply (tween.from);
		}
	}

	float value (string key, float otherwise) {
		return args.Contains (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	Vector3 current () {
		return kind == "scale" ? transform.localScale : kind == "local" ? transform.localPosition : transform.position;
	}

	void apply (Vector3 v) {
		if (kind == "scale") {
			transform.localScale = v;
		} else if (kind == "local") {
			transform.localPosition = v;
		} else if (kind == "position") {
			transform.position = v;
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		apply (from + (to - from) * Mathf.Lerp (0, 1, time > 0 ? elapsed / time : 1));
		if (elapsed < time) {
			return;
		}
		if ("loop".Equals (args ["looptype"])) {
			elapsed = 0;
			return;
		}
		enabled = false;
		if (args.Contains ("oncomplete")) {
			GameObject target = args ["oncompletetarget"] as GameObject;
			(target ?? gameObject).SendMessage ((string)args ["oncomplete"]);
		}
	}
}

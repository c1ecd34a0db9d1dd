using System.Linq;
using System.Reflection;
using CharacterInfoEditor;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test builds its objects as a scene or prefab would, on an engine reset before it.
/// </summary>
public abstract class SceneTest {

	protected SceneTest () {
		Host.Reset ();
		typeof (AlertDialogManager).GetField ("AlertDialogConfirmButtonClicked", BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, null);
	}

	/// <summary>
	/// A scene object, inactive until the test has wired it and calls SetActive(true).
	/// </summary>
	protected static GameObject scene (string name, string tag = "Untagged") {
		GameObject go = new GameObject (name) { tag = tag };
		go.SetActive (false);
		return go;
	}

	/// <summary>
	/// An asset under that path, tagged with it, so that a test can find what was opened.
	/// </summary>
	protected static GameObject prefab (string path) {
		GameObject go = new GameObject (path) { tag = path };
		Host.AddAsset (path, go);
		return go;
	}

	protected static bool isOpen (string path) {
		return GameObject.FindGameObjectWithTag (path) != null;
	}

	protected static GameObject child (GameObject parent, string name = "child") {
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		return go;
	}

	protected static T add<T> (GameObject parent) where T : Component, new () {
		return child (parent, typeof (T).Name).AddComponent<T> ();
	}

	/// <summary>
	/// Fills the script's empty GameObject and component fields with children of its object, as the
	/// prefab's inspector does.
	/// </summary>
	protected static T wire<T> (T script) where T : MonoBehaviour {
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			if (field.GetValue (script) == null && (field.FieldType == typeof (GameObject) || field.FieldType.IsSubclassOf (typeof (Behaviour)))) {
				GameObject go = child (script.gameObject, field.Name);
				field.SetValue (script, field.FieldType == typeof (GameObject) ? go : typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (field.FieldType).Invoke (go, null));
			}
		}
		return script;
	}

	protected static void dialogPrefab () {
		wire (prefab ("SubMenus/AlertDialog").AddComponent<AlertDialogManager> ());
	}

	protected static AlertDialogManager openDialog () {
		return GameObject.FindGameObjectWithTag ("SubMenus/AlertDialog").GetComponent<AlertDialogManager> ();
	}

	/// <summary>
	/// The UI root with its ads and the header, as the menu scenes hold them.
	/// </summary>
	protected static GameObject uiRoot () {
		GameObject ui = scene ("UI", "UI");
		ui.AddComponent<AdManager> ();
		ui.AddComponent<AdController> ();
		GameObject header = child (ui, "Header");
		header.tag = "Header";
		wire (header.AddComponent<HeaderMenuListener> ());
		ui.SetActive (true);
		return ui;
	}

	/// <summary>
	/// UFE's roster: Boxer0 to Boxer8, each with a model "Reborts/N".
	/// </summary>
	protected static void roster () {
		UFE.config = new UFEConfig { characters = Enumerable.Range (0, 9).Select (i => new CharacterInfo { characterName = "Boxer" + i, lifePoints = 2000, maxGaugePoints = 1000, physics = { weight = 70 + i } }).ToArray () };
		for (int i = 0; i < 9; i++) {
			GameObject model = prefab ("Reborts/" + i);
			model.AddComponent<Animator> ();
			child (model, "mixamorig:HeadTop_End");
		}
	}

	/// <summary>
	/// The main camera and the UFE bridge, as the main menu scene holds them.
	/// </summary>
	protected static void bridge () {
		GameObject camera = scene ("Main Camera", "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<CutSceneCamera> ().enabled = false;
		GameObject go = scene ("UFE");
		go.AddComponent<UFEBridgeScript> ();
		camera.SetActive (true);
		go.SetActive (true);
	}
}

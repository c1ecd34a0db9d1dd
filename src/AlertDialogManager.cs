using UnityEngine;

/// <summary>
/// Confirm dialog: the caller sets the statics and subscribes to the event before creating it.
/// </summary>
public class AlertDialogManager : MonoBehaviour {

	public static string descriptionText;
	public static bool enableCloseButton;
	public static bool shouldShowCoinWidget;

	public static event System.Action AlertDialogConfirmButtonClicked;

	public UILabel descriptionLabel;
	public GameObject closeButton;
	public GameObject coinWidget;

	void Start () {
		descriptionLabel.text = descriptionText;
		closeButton.SetActive (enableCloseButton);
		coinWidget.SetActive (shouldShowCoinWidget);
	}

	public void confirmButtonClicked () {
		if (AlertDialogConfirmButtonClicked != null) {
			AlertDialogConfirmButtonClicked ();
		}
		closeButtonClicked ();
	}

	public void closeButtonClicked () {
		Destroy (transform.root.gameObject);
	}
}

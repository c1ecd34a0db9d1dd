/*
 * Runs a timed punch tutorial as a state machine. Awake hides every widget and schedules the first
 * step. Each start method sets state, shows its widgets and sets the instruction. Each performed
 * method returns in excluded states; otherwise it hides the widgets, shows praise and uses Invoke
 * to schedule the next step after delayBetweenNextAction seconds. The order is jab, cross, upper
 * cut left, upper cut right, hook right, hook left and double tap, then two closing messages and
 * the close button. Each text change also copies the text into the UILocalize key and reloads the
 * current language.
 */
using UnityEngine;

public class TutorialMenuManager : MonoBehaviour {

	public GameObject crossButton;
	public GameObject leftJabButton;
	public GameObject upperCutRightWidget;
	public GameObject upperCutLeftWidget;
	public GameObject hookRightWidget;
	public GameObject hookLeftWidget;
	public GameObject doubleTapWidget;
	public GameObject closeButton;
	public GameObject leftActionButton;
	public GameObject rightActionButton;

	public UILabel instructionLabel;

	/// <summary>
	/// Starts as JAB, the enum's first value, so jabPerformed already passes its guard before
	/// startForJab runs.
	/// </summary>
	private TutorialState state;

	/// <summary>
	/// Seconds between steps. Invoke receives it converted to float, and the final panel hides
	/// after twice this, 6 seconds.
	/// </summary>
	private int  delayBetweenNextAction = 3;

	enum TutorialState
   {
		JAB,
		CROSS,
		UPPER_CUT_RIGHT,
		UPPER_CUT_LEFT,
		HOOK_RIGHT,
		HOOK_LEFT,
		DOUBLE_TAP,
		FINISHED
	}

    void Awake()
    {
		crossButton.SetActive (false);
		leftJabButton.SetActive (false);
		upperCutRightWidget.SetActive (false);
		upperCutLeftWidget.SetActive (false);
		hookRightWidget.SetActive (false);
		hookLeftWidget.SetActive (false);
		doubleTapWidget.SetActive (false);
		leftActionButton.SetActive (false);
		rightActionButton.SetActive (false);

		// The first step appears 6 seconds after Awake; every later step is chained from the
		// performed handlers.
		Invoke ("startForJab", 6f);
		// Setting the key to the label's own text and reselecting the current language lets
		// UILocalize look that text up as a key. The same pair follows each text change below.
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
    }

	void startForJab()
    {
		state = TutorialState.JAB;
		leftActionButton.SetActive (true);
		leftJabButton.SetActive (true);
		instructionLabel.text = "Tap, To Perform Jab!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		// Restarting the typewriter replays the new instruction from its first character.
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

	public void jabPerformed()
    {
		// Returns only in the four listed states, so a jab is accepted during JAB, CROSS,
		// UPPER_CUT_RIGHT and HOOK_RIGHT.
		if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_LEFT || state == TutorialState.HOOK_LEFT || state == TutorialState.DOUBLE_TAP) {
			return;
		}
		leftJabButton.SetActive (false);
		leftActionButton.SetActive (false);
		instructionLabel.text = "Great!!!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		animateLabel ();
		// Chains to the cross step after the delay.
		Invoke ("startForCross", delayBetweenNextAction);
    }

    void startForCross()
    {
		state = TutorialState.CROSS;
		rightActionButton.SetActive (true);
		crossButton.SetActive (true);
		instructionLabel.text = "Tap, To Perform Cross!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    void crossPerformed()
    {
		// Accepted during JAB, CROSS, UPPER_CUT_LEFT and HOOK_LEFT; any other state returns.
		if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP) {
			return;
		}
		rightActionButton.SetActive (false);
		crossButton.SetActive (false);
		instructionLabel.text = "Great!!!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        animateLabel();  
		// After a cross the sequence goes to the left upper cut, although UPPER_CUT_RIGHT comes
		// before it in the enum.
		Invoke("startForUpperCutLeft", delayBetweenNextAction);
    }

    void startForUpperCutLeft()
    {
		state = TutorialState.UPPER_CUT_LEFT;
		leftActionButton.SetActive (true);
		upperCutLeftWidget.SetActive (true);
		instructionLabel.text = "Swipe, To Perform Upper Cut Left!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    void upperCutLeftPerformed()
    {
		// Accepted during CROSS, UPPER_CUT_RIGHT, UPPER_CUT_LEFT and HOOK_RIGHT.
		if (state == TutorialState.FINISHED || state == TutorialState.JAB || state == TutorialState.HOOK_LEFT || state == TutorialState.DOUBLE_TAP) {
			return;
		}
		leftActionButton.SetActive (false);
		upperCutLeftWidget.SetActive (false);
		instructionLabel.text = "Great!!!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
        animateLabel();  
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		Invoke("startForUpperCutRight",delayBetweenNextAction);
    }

    void startForUpperCutRight()
    {
		state = TutorialState.UPPER_CUT_RIGHT;
		rightActionButton.SetActive (true);
		upperCutRightWidget.SetActive (true);
		instructionLabel.text = "Swipe, To Perform Upper Cut Right!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    void upperCutRightPerformed()
    {
		// Accepted during JAB, UPPER_CUT_RIGHT, UPPER_CUT_LEFT and HOOK_LEFT.
		if (state == TutorialState.FINISHED || state == TutorialState.CROSS || state == TutorialState.HOOK_RIGHT || state == TutorialState.DOUBLE_TAP) {
			return;
		}
		rightActionButton.SetActive (false);
		upperCutRightWidget.SetActive (false);
		instructionLabel.text = "Great!!!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
        animateLabel();
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		Invoke("startForHookRight", delayBetweenNextAction);
    }

    void startForHookRight()
    {
		state = TutorialState.HOOK_RIGHT;
		rightActionButton.SetActive (true);
		hookRightWidget.SetActive (true);
		instructionLabel.text = "Swipe, To Perform Hook Right!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    void hookRightPerformed()
    {
		// Accepted during JAB, UPPER_CUT_LEFT, HOOK_RIGHT and HOOK_LEFT.
		if (state == TutorialState.FINISHED || state == TutorialState.UPPER_CUT_RIGHT || state == TutorialState.CROSS || state == TutorialState.DOUBLE_TAP) {
			return;
		}
		rightActionButton.SetActive (false);
		hookRightWidget.SetActive (false);
		instructionLabel.text = "Great!!!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
        animateLabel();
		Invoke("startForHookLeft", delayBetweenNextAction);
    }

    void startForHookLeft()
    {
		state = TutorialState.HOOK_LEFT;
		leftActionButton.SetActive (true);
		hookLeftWidget.SetActive (true);
		instructionLabel.text = "Swipe, To Perform Hook Left!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    void hookLeftPerformed()
    {
		// Accepted during UPPER_CUT_RIGHT, UPPER_CUT_LEFT, HOOK_RIGHT and HOOK_LEFT.
		if (state == TutorialState.FINISHED || state == TutorialState.CROSS || state == TutorialState.JAB || state == TutorialState.DOUBLE_TAP) {
			return;
		}
		leftActionButton.SetActive (false);
		hookLeftWidget.SetActive (false);
		instructionLabel.text = "Great!!!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
        animateLabel();  
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		Invoke("startForDoubleTapPunch",delayBetweenNextAction);
    }

    void startForDoubleTapPunch()
    {
		state = TutorialState.DOUBLE_TAP;
		leftActionButton.SetActive (true);
		rightActionButton.SetActive (true);
		doubleTapWidget.SetActive (true);
		instructionLabel.text = "Double Tap, To Perform Double Punch!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
    }

    void doubleTapPerformed()
    {
		// Every state except DOUBLE_TAP is listed, so only a double tap during its own step is
		// accepted.
		if (state == TutorialState.FINISHED || state == TutorialState.CROSS || state == TutorialState.JAB || state == TutorialState.HOOK_LEFT || state == TutorialState.HOOK_RIGHT || state == TutorialState.UPPER_CUT_LEFT || state == TutorialState.UPPER_CUT_RIGHT) {
			return;
		}
		rightActionButton.SetActive (false);
		leftActionButton.SetActive (false);
		doubleTapWidget.SetActive (false);
		instructionLabel.text = "Great!!!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
        animateLabel();   
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		// Every handler's guard lists FINISHED, so from here on each performed call returns at
		// once.
		state = TutorialState.FINISHED;
		Invoke ("endOfTutorialMessage",delayBetweenNextAction);
    }

    void endOfTutorialMessage()
    {
		instructionLabel.text = "Thats it for NOW !!!";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		// Both action buttons come back for free practice while the closing messages play.
		leftActionButton.SetActive (true);
		rightActionButton.SetActive (true);
		Invoke ("displayPracticeMessage",delayBetweenNextAction);
    }

    void displayPracticeMessage()
    { 
		instructionLabel.text = "Do some practice and get your hands on";
		instructionLabel.GetComponent<UILocalize> ().key = instructionLabel.text;
		Localization.LoadAndSelect (Localization.language);
		instructionLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
		closeButton.SetActive (true);
		// The instruction panel hides after twice the step delay, 6 seconds after this message.
		Invoke ("distroyInstructionPanel", delayBetweenNextAction*2);
    }

    void distroyInstructionPanel()
    {
		// Deactivates the label's parent, so the whole instruction panel hides, not just the
		// label.
		instructionLabel.gameObject.transform.parent.gameObject.SetActive (false);    
    }

	/// <summary>
	/// Has no body, so the performed handlers' calls to it change nothing.
	/// </summary>
	void animateLabel()
	{
		
	}

    public void closeButtonCliced()
    {
        // Destroy takes effect at the end of the frame, so the unlock and the scene load below
        // still run. Tutorial is marked unlocked before the main menu scene loads.
        Destroy(transform.root.gameObject);
        GameConstants.unlockItem("Tutorial");
        ControllerScript.LoadMainMenuScene();
    }

	public void settingButtonCliced()
	{
		// Opens the settings menu on top, leaving the tutorial in place.
		Instantiate (Resources.Load("SubMenus/SettingsMenu") );
	}
}

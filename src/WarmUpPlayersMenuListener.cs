using UnityEngine;
using System.Diagnostics;
using System;
using Debug = UnityEngine.Debug;


public class WarmUpPlayersMenuListener : MonoBehaviour{

    public GameObject player1;
    public GameObject player2;

    public UILabel player1Name;
    public UILabel player2Name;
    private Camera mainCamera;

    /// <summary>
    /// Awake sets this to the latest instance, so other scripts reach the active warm-up menu
    /// through it.
    /// </summary>
    public static WarmUpPlayersMenuListener Share;

    // Use this for initialization
    void Awake()
    {
        Share = this;
    }

    void Start(){
		
		player1 = GameObject.FindGameObjectWithTag("Player1");
		player2 = GameObject.FindGameObjectWithTag("Player2");

		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

		player1.transform.localScale = Vector3.one *3f;
		// The fighters stand at x = -7 and x = 7, both at z = -7.
		player1.transform.localPosition = new Vector3(-7,0,-7);
		player1.transform.localRotation = Quaternion.Euler(0,90,0);

		player2.transform.localScale = Vector3.one *3f;
		player2.transform.localPosition = new Vector3(7,0,-7);
		player2.transform.localRotation =Quaternion.Euler(0,180,0);

        player1Name.text = GameConstants.getTempPlayerName();
        player1Name.gameObject.transform.parent.gameObject.SetActive(true);
        player2Name.gameObject.transform.parent.gameObject.SetActive(false);

        // search the deep into the first player to find the head
        Transform player1Transform = SearchHierarchyForBone (player1.transform, "mixamorig:HeadTop_End");
		if (player1Transform != null) {
			mainCamera.GetComponent<CutSceneCamera>().target = player1Transform;
			// Renaming the found bone means a later search for "mixamorig:HeadTop_End" in this
			// hierarchy no longer matches it, so each head is targeted at most once.
			player1Transform.name = "used";
		} else {
			Debug.Log ("bone not found.  ");
		}

		mainCamera.GetComponent<CutSceneCamera>().enabled = true;
		mainCamera.fieldOfView = 40;
		mainCamera.nearClipPlane = 0.01f;
		Animator anim1 = player1.GetComponent<Animator> ();
		// A fighter without an Animator gets a new empty one, so the Blend and Play calls below
		// have a component to act on.
		if (anim1 == null) {
			anim1 = player1.AddComponent<Animator> ();
		}

		// Random.Range with int arguments excludes the upper bound, so Blend is one of 0 to 5,
		// picking the warm-up variant.
		anim1.SetFloat ("Blend", UnityEngine.Random.Range (0, 6));
		anim1.Play ("WarmupAnimation");

		// The sequence is timed by Invoke: player 1 for 5 seconds, player 2 for 5 more, then
		// StartGame. Renaming either method breaks the string lookup silently.
		Invoke ("WarmupPlayer2",5);
	}

	void WarmupPlayer2(){
        player1Name.gameObject.transform.parent.gameObject.SetActive(false);
        player2Name.gameObject.transform.parent.gameObject.SetActive(true);

        player2Name.text = UFEBridgeScript.instance.enemyName;


        // search the deep into the second player to find the head
        Transform player2Transform = SearchHierarchyForBone (player2.transform, "mixamorig:HeadTop_End");
		if (player2Transform != null) {
			mainCamera.GetComponent<CutSceneCamera>().target = player2Transform;

		} else {
			Debug.Log (" bones not found. "); 
		}

		Animator anim2 = player2.GetComponent<Animator> ();
		if (anim2 == null) {
			anim2 = player2.AddComponent<Animator> ();
		}

		anim2.SetFloat ("Blend", UnityEngine.Random.Range (0, 6));
		anim2.Play ("WarmupAnimation");
        Invoke ("StartGame",5);
	}

    void Update() {

    }

	public void StartGame(){
        GameObject uiRoot = GameObject.FindGameObjectWithTag("UI");
        if (uiRoot != null)
        {
            AdConstants.currentState = AdConstants.States.OnPlaying;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }


        if (UFE.gameMode != GameMode.StoryMode)
        {
            UFEBridgeScript.instance.selectEnemy();
            UFEBridgeScript.instance.fightMenuCalled();

        } else {
            UFE.StartStoryModeOpeningScreen();
        }

		// The cut-scene camera settings from Start are reversed here before the scene is
		// destroyed, giving field of view 16 and near clip 10 for the fight.
		mainCamera.GetComponent<CutSceneCamera>().enabled = false;
		mainCamera.fieldOfView = 16;
		mainCamera.nearClipPlane = 10;

		// Destroying the root removes the whole warm-up scene, this script included. The fighters
		// are destroyed as well.
		Destroy (transform.root.gameObject);
		Destroy (player1);
		Destroy (player2);

	}

	Transform SearchHierarchyForBone(Transform current, string name)
	{
		// check if the current bone is the bone we're looking for, if so return it
		if(current.name == name) return current;
		// search through child bones for the bone we're looking for
		for(int i = 0; i < current.childCount; ++i)
		{
			// the recursive step; repeat the search one step deeper in the hierarchy
			Transform found = SearchHierarchyForBone(current.GetChild(i), name);
			// a transform was returned by the search above that is not null, 
			// it must be the bone we're looking for
			if(found != null) return found;
		}
		// bone with name was not found
		return null;
	}
}

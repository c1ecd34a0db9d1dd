/*
 * Drives a player selection and purchase menu. Start shows the saved name, spawns the
 * selected-player menu, removes locks on unlocked players and loads matching background and ground
 * textures. Item buttons set buttonNumber from their object name and respawn that menu. unlockItem
 * spends coins on that player. okBtnClicked saves the name and chosen player, then calls
 * backButtonClicked to return to the main menu. The last instance to wake is published through the
 * static Share.
 */
using UnityEngine;

public class UserProfileData : MonoBehaviour {
	
	public UILabel nameLabel =null, ageLabel = null, status = null;
	public UILabel itemCost = null;
	public UIToggle option1 = null,  option2 = null, option3 = null;
	public GameObject okButton, buyButton;
	public Material shirt, trouser, belt, skin, hairBand;
	string itemName;
    public int buttonNumber;
    public GameObject ButtonObj;
    public static UserProfileData Share;
	public Material bg;
	public Material ground;
	public GameObject[] locks;
	private string name;
	private int age;
	public enum customPlayerMenuState
	{
		NONE = 0,
		SKIN_MENU,
		SHIRT_MENU,
		BAND_MENU,
		TROUSER_MENU,
		BELT_MENU,
		HAIR_MENU
	}

	public static customPlayerMenuState customMenuState = customPlayerMenuState.NONE;

	public GameObject closeBtn;

	public UISprite team1Logo;
	private string[] arrayOfTeamLogo;
	private int indexOfTeam1 = 1;
	Transform mainCamera;
	Vector3 camInit;
	Vector3 camFace, camShirt, camLegs;

     void Awake()
    {
		UserProfileData.Share = this;
    }
	
	void Start ()
	{
     
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		camInit = mainCamera.position;
		camFace = new Vector3 (-1.5f, 8f, -15f); 
		camShirt = new Vector3 (-1.5f, 7f, -15f); 
		camLegs = new Vector3 (-1.5f, 4f, -15f); 

		
		nameLabel.text = GameConstants.getPlayerName ();
		status.text = string.Empty;
		// Defaults to the first item, so pressing OK without choosing saves player 11.
		buttonNumber = 1;
		Instantiate(Resources.Load ("Menus/PlayerSelectedMenu"));
		GameConstants.unlockLimitedItems();

		for (int i=0; i<locks.Length; i++) {
			// Lock i belongs to item Player(i+11); for example, locks[0] is Player11.
			if(GameConstants.isItemUnlocked("Player"+(i+11))){
				Destroy (locks[i].gameObject);
			}
		}

		// Both textures use the same GroundTextures.rand value, and the ground file name adds a g
		// prefix.
		bg.mainTexture = Instantiate(Resources.Load("Textures/"+GroundTextures.rand))as Texture2D;
		ground.mainTexture = Instantiate(Resources.Load("Textures/g"+GroundTextures.rand))as Texture2D;
    }
	
    void Update()
    {
		 
    }

	public void backButtonClicked()
	{
		if (GameObject.FindGameObjectWithTag ("PlayerMenu") != null) {
			Destroy (GameObject.FindGameObjectWithTag ("PlayerMenu"));
		}

		name = nameLabel.text;

		// An empty name leaves the saved playerName unchanged, while tempPlayerName is written
		// even when empty.
		if (nameLabel.text != string.Empty) {
			PlayerPrefs.SetString ("playerName", name);
		} else {

		}

		PlayerPrefs.SetString ("tempPlayerName", name);
		PlayerPrefs.Save ();
		Instantiate (Resources.Load ("Menus/MainMenu"));


		Destroy (this.transform.root.gameObject);
		


	}

	public void okBtnClicked()
	{
		name = nameLabel.text;
		
		if (nameLabel.text != string.Empty) {
			PlayerPrefs.SetString ("playerName", name);
		} else {
			
		}

		PlayerPrefs.SetString ("tempPlayerName", name);
		PlayerPrefs.Save ();
		
		if (GameObject.FindGameObjectWithTag ("Header") != null) {
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
		}

		// Player ids are buttonNumber plus 10; for example, button 3 saves player 13. Button 0
		// saves nothing, and both branches return to the main menu one second later.
		if (buttonNumber != 0) {
			Debug.Log("///////////////////// "+buttonNumber);
			GameConstants.saveCurrentPlayer( buttonNumber + 10 ); 
			Invoke ("backButtonClicked", 1f);
		} else if (buttonNumber == 0) {
			Invoke ("backButtonClicked", 1f);	
		}

	}

    public void ItemButtonClicked(GameObject buttonClicked)
    {
        ButtonObj = buttonClicked;
        // The clicked button's name must be a plain integer, or int.Parse throws.
        buttonNumber = int.Parse(buttonClicked.name);
        // Removes any PlayerMenu-tagged object before spawning the selected-player menu again.
        if (GameObject.FindGameObjectWithTag("PlayerMenu") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("PlayerMenu"));
        }
        Instantiate(Resources.Load("Menus/PlayerSelectedMenu"));
    }

	private void InstantiatePlayer()
	{
		GameObject player = Instantiate (Resources.Load("Menus/PlayerMenu")) as GameObject;
		player.transform.parent = transform.root.gameObject.transform;
		player.transform.position = new Vector3 (-268.6f, -161.28f, -65.28f);
		player.transform.localScale = new Vector3 (300f, 300f, 300f);
	}

	public void unlockItem()
	{
		// itemPrice and locks are indexed by buttonNumber minus 1; for example, button 2 uses
		// itemPrice[1] and locks[1], matching Player12.
		if (GameConstants.getCoins () >= GameConstants.itemPrice[buttonNumber - 1]) {
			// The reduced balance is written back, then the header is refreshed to show it.
			GameConstants.updateCoins( (GameConstants.getCoins () - GameConstants.itemPrice[buttonNumber - 1]));
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
			GameConstants.unlockItem("Player"+(buttonNumber+10));
			Destroy (locks[buttonNumber - 1].gameObject);
			buyButton.SetActive(false);
			okButton.SetActive(true);
			status.text = "bought successfully";
		} else {
			status.text = "not enough Coins";
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
		}

		// Either status message is cleared half a second later.
		Invoke ("hideCoinStatusLabel", 0.5f);
	}

	void hideCoinStatusLabel()
	{
		status.text = string.Empty;
	}

    public void selectPlayer()
	{
    }

}

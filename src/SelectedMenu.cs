/*
 * Shows the robot picked by UserProfileData.Share.buttonNumber and lets the player buy or confirm
 * it. Start spawns the model under PlayerPostion and shows either the ok button or the buy button
 * with its price. unlockItem spends coins to unlock the robot, and okBtnClicked saves the choice
 * and schedules backButtonClicked to swap this menu for the main menu.
 */
using UnityEngine;

public class SelectedMenu : MonoBehaviour {
    public GameObject okButton;
    public GameObject buyButton;
    public GameObject PlayerPostion;
    public GameObject Player;
    public UILabel status;
    public UILabel itemCost;
    
    public Animator  Anim;
    	// Use this for initialization
    
    void Start () {
        // The prefab path is the folder plus the button number, so button 3 loads Reborts/3.
        Player = Instantiate(Resources.Load("Reborts/" +UserProfileData.Share.buttonNumber)) as GameObject;
        Player.transform.parent = PlayerPostion.transform;
        Player.transform.localPosition =  new Vector3 (0, 0, 0);
        Player.transform.localScale = new Vector3 (250, 250, 250);
        Player.transform.localRotation = Quaternion.Euler(0, 180, 0);
        Anim = Player.GetComponent<Animator>();
        Anim.Play("Idle");
        // Item keys add 10 to the button number while prices subtract 1, so button 3 checks
        // Player13 and costs itemPrice[2].
        if (GameConstants.isItemUnlocked("Player"+(UserProfileData.Share.buttonNumber+10)))
        {
            buyButton.SetActive(false);
            okButton.SetActive(true);
           
        }
        else
        {
            okButton.SetActive(false);
            buyButton.SetActive(true);
            itemCost.text = "" + GameConstants.itemPrice[UserProfileData.Share.buttonNumber - 1];
        }
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void unlockItem()
    {
        Debug.Log("///////////unlockItem");
        // Coins exactly equal to the price are enough and leave a balance of zero.
        if (GameConstants.getCoins() >= GameConstants.itemPrice[UserProfileData.Share.buttonNumber - 1])
        {

            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.itemPrice[UserProfileData.Share.buttonNumber - 1]);
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            GameConstants.unlockItem("Player" + (UserProfileData.Share.buttonNumber + 10));
            buyButton.SetActive(false);
            okButton.SetActive(true);
            status.text = "bought successfully";
        }
        else
        {
            status.text = "not enough Coins";
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }

        // Lock i matches key Player(i+11), so lock 0 belongs to button 1, and the lock of every
        // unlocked robot is destroyed.
        for (int i = 0; i < UserProfileData.Share.locks.Length; i++)
        {
            if (GameConstants.isItemUnlocked("Player" + (i + 11)))
            {
                Destroy(UserProfileData.Share.locks[i].gameObject);
            }
        }

        Invoke("hideCoinStatusLabel", 0.5f);
    }

    public void okBtnClicked()
    {
        // This sets the inherited object name, so it also renames this GameObject. tempPlayerName
        // is saved even when the label is empty, while playerName keeps its earlier value.
        name = UserProfileData.Share.nameLabel.text;
        if (UserProfileData.Share.nameLabel.text != string.Empty)
        {
            PlayerPrefs.SetString("playerName", name);
        }
        else
        {
        }
        PlayerPrefs.SetString("tempPlayerName", name);
        PlayerPrefs.Save();
        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        // Button 0 saves no player and never leaves the menu.
        if (UserProfileData.Share.buttonNumber != 0)
        {
            Debug.Log("///////////////////// " + UserProfileData.Share.buttonNumber);
            GameConstants.saveCurrentPlayer(UserProfileData.Share.buttonNumber + 10);
            Invoke("backButtonClicked", 1);
        }
        else if (UserProfileData.Share.buttonNumber == 0)
        {
        }
    }

    public void backButtonClicked()
    {
        // The profile object's root is destroyed first, then the main menu prefab is created, and
        // finally this menu's own root is destroyed.
        Destroy(UserProfileData.Share.transform.root.gameObject);
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
    }

    void hideCoinStatusLabel()
    {
        status.text = string.Empty;
        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
    }
}

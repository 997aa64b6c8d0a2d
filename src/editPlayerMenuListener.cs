/*
 * Runs one customization sub-menu for the player's look, chosen by the static customMenuState that
 * CameraAdjustments also reads. Awake finds the tagged player objects, loads the matching
 * item-pack prefab under parentPrefab, fills price labels and removes entries whose unlock key is
 * set. Start then snapshots the current choices from GameConstants and SetupMyPlayerScript so
 * cancel can restore them. An item click previews the item by swapping a shared material texture,
 * rebuilding the player, or both, and sets up the buy button; buying spends coins and unlocks the
 * key. Back saves the choice and cancel restores the snapshot; both reopen the customization menu
 * and destroy this menu's root.
 */
using UnityEngine;

public class editPlayerMenuListener : MonoBehaviour
{
	/// <summary>
	/// MAIN_CUSTOMMENU_STATE means no sub-menu is open. It is the value backButtonClicked leaves
	/// behind, which sends CameraAdjustments back to its start position.
	/// </summary>
	public enum customPlayerMenuState
	{
		MAIN_CUSTOMMENU_STATE,
		GLOVE_MENU,
		MOUSTACHE_MENU,
		BEARD_MENU,
		SKIN_MENU,
		HAIR_MENU,
		SHORTS_MENU,
		TATTOO_MENU
	}
    /// <summary>
    /// Awake branches on this value, so it must already name the wanted sub-menu when this menu is
    /// instantiated.
    /// </summary>
    public static customPlayerMenuState customMenuState;


    public enum PostMenuState
    {
        TRUE,
        FALSE
    }
    public static PostMenuState state;
	   
	public GameObject parentPrefab;
	private GameObject childPrefab;
	private GameObject LeftHand;
	private GameObject RightHand;
	private GameObject item;
	private GameObject leftGlove;
	private GameObject rightGlove;
	private GameObject PlayerHead;
	private GameObject Player;

	private int difference;

	public GameObject skinMenuItems;

	/// <summary>
	/// Snapshot taken in Start, which cancelButtonClicked writes back: the saved choice strings
	/// from GameConstants and the part numbers from SetupMyPlayerScript.
	/// </summary>
	private string beard;
	private string moustache;
	private string hair;
	private string gloveTextures;
	private string shortTextures;
	private string skinTextures;
	private string tatoosTextures;
	private int beardNo;
	private int moustacheNo;
	private int hairNo;

	public Material OwnPlayerGlovesMaterial;
	public Material OwnPlayerBodyMaterial;
	public Material OwnPlayerTattooMaterial;
	public Material OwnPlayerShortsMaterial;

	/// <summary>
	/// Each label's parent is an item's button object, so destroying the parent removes the whole
	/// entry. Index i-1 pairs with key suffix i.
	/// </summary>
	public UILabel[] itemPrices;
	public UILabel[] skinPrices;

	public UILabel buyButtonPriceLabel;
	public GameObject buyButtonWidget;

	public GameObject colorPickerWidget;

    /// <summary>
    /// Set by back and by cancel so that OnDisable can tell a normal exit from any other disable,
    /// in which case it runs cancel itself.
    /// </summary>
    bool isCancelButtonClicked;
	bool isResetButtonClicked;

	/// <summary>
	/// Prefix for unlock keys; the item number is appended, so key "Glove_" with item 3 checks
	/// "Glove_3".
	/// </summary>
	string key;
	/// <summary>
	/// Number of the last clicked item, parsed from the button's name. It stays 0 until a click,
	/// and back then skips saving.
	/// </summary>
	int buttonNumber;
	int currentItemPrice;

	GameObject header;

	void Start()
	{
		MenuManager.state = MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU;
        state = PostMenuState.TRUE;

		///hide Buy Button Widget
		buyButtonWidget.SetActive (false);
		

		// While this menu is open the header's home button stays disabled; back and
		// exitButtonClicked re-enable it.
		header = GameObject.FindGameObjectWithTag("Header");
		header.GetComponent<HeaderMenuListener>().disableHomeButton();


		//Set the current Skin

        beard = GameConstants.getBeard ();
		moustache = GameConstants.getMoustache ();
		hair = GameConstants.getHair ();
		gloveTextures = GameConstants.getGloves ();
		shortTextures = GameConstants.getShorts ();
		skinTextures = GameConstants.getSkin ();
		tatoosTextures = GameConstants.getTattoo ();
		// Beard, moustache and hair have no shared material, so the player is rebuilt from these.
		beardNo = SetupMyPlayerScript.beardNo;
		moustacheNo = SetupMyPlayerScript.moustacheNo;
		hairNo = SetupMyPlayerScript.hairNo;

		print("Skin Color: " + skinTextures);
	}

	void Awake()
	{
		// Awake runs before Start, so the pack is built before the snapshot is taken. Every branch
		// below calls Player.GetComponent, so an object tagged MyPlayer must be in the scene.
		PlayerHead = GameObject.FindGameObjectWithTag ("PlayerHead");
		LeftHand = GameObject.FindGameObjectWithTag ("leftHand");
		RightHand = GameObject.FindGameObjectWithTag ("rightHand");
		Player = GameObject.FindGameObjectWithTag ("MyPlayer");

		//Based On the Menu instantiate the Sub Menu Prefab
		if (customMenuState == customPlayerMenuState.GLOVE_MENU)
		{
            key = "Glove_";
			colorPickerWidget.SetActive(false);
				
			// The pack is created at the scene root; makeParent then moves it under parentPrefab.
			childPrefab = Instantiate(Resources.Load("SubMenus/GlovePack")) as GameObject;
            Player.GetComponent<Animation>().Play("idle_1");
			makeParent ();
			// Labels are filled from index 1, so label 0 keeps its own text. For gloves only, an
			// unlocked key "Glove_i" also removes entry i-1 here.
			for(int i =1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.glovePrice[i];
				if(GameConstants.isItemUnlocked(key+i))
				{
					Destroy(itemPrices[i-1].gameObject.transform.parent.gameObject);
				}
			}
		}
		else if (customMenuState == customPlayerMenuState.BEARD_MENU)
		{
            key = "Beard_";
			colorPickerWidget.SetActive(true);
            Player.GetComponent<Animation>().Play("idle");
			childPrefab = Instantiate(Resources.Load("SubMenus/BeardPack")) as GameObject;
			makeParent ();
			for(int i =1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.beardPrice[i];
			}
        }
		else if (customMenuState == customPlayerMenuState.HAIR_MENU)
		{
           
            key = "Hair_";
			colorPickerWidget.SetActive(true);
            Player.GetComponent<Animation>().Play("idle");
			childPrefab = Instantiate(Resources.Load("SubMenus/HairsPack")) as GameObject;
			makeParent ();
			for(int i =1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.hairPrice[i];
			}
        }
		else if (customMenuState == customPlayerMenuState.MOUSTACHE_MENU)
		{
			key = "Moustache_";
			colorPickerWidget.SetActive(true);
            Player.GetComponent<Animation>().Play("idle");
			childPrefab = Instantiate(Resources.Load("SubMenus/MoustachePack")) as GameObject;
			makeParent ();
			for(int i =1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.moustachePrice[i];
			}
        }
		else if(customMenuState == customPlayerMenuState.SHORTS_MENU)
		{
			key = "Short_";
			colorPickerWidget.SetActive(false);
			childPrefab = Instantiate(Resources.Load("SubMenus/ShortsPack")) as GameObject;
            Player.GetComponent<Animation>().Play("idle");
            makeParent ();
			for(int i =1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.shortsPrice[i];
			}
		}
		else if(customMenuState == customPlayerMenuState.SKIN_MENU)
		{
			// Only the skin menu shows these items, and its prices go to skinPrices instead of
			// itemPrices.
			skinMenuItems.SetActive(true);
			key = "Skin_";
			colorPickerWidget.SetActive(false);
			childPrefab = Instantiate(Resources.Load("SubMenus/SkinColorPack")) as GameObject;
            Player.GetComponent<Animation>().Play("idle");
            makeParent ();
			for(int i =1;i<skinPrices.Length;i++)
			{
				skinPrices[i].text =""+itemsPriceMenu.skinPrice[i];
			}
		}
		else if(customMenuState == customPlayerMenuState.TATTOO_MENU)
		{
			key = "Tattoo_";
			colorPickerWidget.SetActive(false);
			childPrefab = Instantiate(Resources.Load("SubMenus/TattooPack")) as GameObject;
            Player.GetComponent<Animation>().Play("idle");
            makeParent ();
			for(int i =1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.tattoosPrice[i];
			}
		}


		// Runs for every menu with the key set above. Item i, counted from 1, is removed when
		// key+i is unlocked; for example, "Hair_" with i = 2 checks "Hair_2" and destroys the
		// entry holding itemPrices[1].
		for(int i =1;i<=itemPrices.Length;i++)
		{
			if(GameConstants.isItemUnlocked(key+i))
			{
				Destroy(itemPrices[i-1].gameObject.transform.parent.gameObject);
			}
		}
		// The same check against the skin entries, still using the current key.
		for(int i =1;i<=skinPrices.Length;i++)
		{
			if(GameConstants.isItemUnlocked(key+i))
			{
				Destroy(skinPrices[i-1].gameObject.transform.parent.gameObject);
			}
		}
	}

	/// <summary>
	/// Saves only when an item was clicked and reset was not used after it, since reset has already
	/// written its default into GameConstants.
	/// </summary>
	public void backButtonClicked()
	{
		// Save the selected item into the Game Constants so it can be used across all other menus.
		if (!isResetButtonClicked && buttonNumber != 0)
		{
			// Parts store their choice in different formats: beard, moustache and hair save a
			// prefixed name, the others the bare number. For example, glove button 3 saves "3".
			if (customMenuState == customPlayerMenuState.BEARD_MENU)
			{
				GameConstants.setBeard ("Beard_" + buttonNumber);
			}
			else if (customMenuState == customPlayerMenuState.MOUSTACHE_MENU)
			{
				GameConstants.setMoustache ("Mustache_" + buttonNumber);
			}
			else if (customMenuState == customPlayerMenuState.HAIR_MENU)
			{
				GameConstants.setHair ("Hair_" + buttonNumber);
				print ("Hairs: " + GameConstants.getHair ());
			}
			else if(customMenuState == customPlayerMenuState.SHORTS_MENU)
			{
				GameConstants.setShorts (""+buttonNumber);
			}
			else if(customMenuState == customPlayerMenuState.GLOVE_MENU)
			{
				GameConstants.setGloves (""+buttonNumber);
			}
			else if(customMenuState == customPlayerMenuState.SKIN_MENU)
			{
				GameConstants.setSkin (""+buttonNumber);
			}
			else if(customMenuState == customPlayerMenuState.TATTOO_MENU)
			{
				GameConstants.setTattoo (""+buttonNumber);
			}
		}
	
		// Leaving the sub-menu state also sends CameraAdjustments back toward its start position
		// over the next frames.
		customMenuState = customPlayerMenuState.MAIN_CUSTOMMENU_STATE;
        // Destroying the root below fires OnDisable; this flag stops that call from running cancel
        // and undoing the save.
        isCancelButtonClicked = true;
		Instantiate(Resources.Load("Menus/PlayerCustomizationMenu"));
		//Restore the home button
		header.GetComponent<HeaderMenuListener>().enableHomeButton();
		//Destroy Itself.
        Destroy(transform.root.gameObject);

	}

	public void makeParent()
	{
		// Setting parent keeps the world transform, so the local scale, position and rotation are
		// reset to seat the pack exactly on parentPrefab.
		childPrefab.transform.parent = parentPrefab.transform;
		childPrefab.transform.localScale = new Vector3(1, 1,1);
		childPrefab.transform.localPosition = new Vector3 (0,0,0);
		childPrefab.transform.localRotation = Quaternion.Euler(0, 0,0);
	}

	public void ItemButtonClicked(GameObject buttonClicked)
	{
		// Button objects must be named with their item number, or int.Parse throws. Prices use
		// index buttonNumber-1, so button "2" reads price index 1.
		buttonNumber = int.Parse(buttonClicked.name);
		// A click after reset is a new choice, which back saves.
		isResetButtonClicked = false;
		if (customMenuState == customPlayerMenuState.BEARD_MENU)
		{
			currentItemPrice = itemsPriceMenu.beardPrice[buttonNumber-1];
			// The number goes into SetupMyPlayerScript before reInstantiatePlayer destroys and
			// recreates the player.
			SetupMyPlayerScript.beardNo = buttonNumber;
			reInstantiatePlayer();

            setBuyButtonValues();
        }
		else if (customMenuState == customPlayerMenuState.MOUSTACHE_MENU)
		{
			currentItemPrice = itemsPriceMenu.moustachePrice[buttonNumber-1];
			SetupMyPlayerScript.moustacheNo = buttonNumber;
			reInstantiatePlayer();

            setBuyButtonValues();
        }
		else if (customMenuState == customPlayerMenuState.HAIR_MENU)
		{
			currentItemPrice = itemsPriceMenu.hairPrice[buttonNumber-1];
			SetupMyPlayerScript.hairNo = buttonNumber;
			reInstantiatePlayer();
            setBuyButtonValues();
        }
		else if (customMenuState == customPlayerMenuState.GLOVE_MENU)
		{
			currentItemPrice = itemsPriceMenu.glovePrice[buttonNumber-1];
			// Gloves only swap the texture on the shared material; for example, button 4 loads
			// gloves_4. Unlike the other parts, they do not rebuild the player.
			OwnPlayerGlovesMaterial.mainTexture = Resources.Load("Textures/Gloves/gloves_" + buttonNumber) as Texture2D;
			SetupMyPlayerScript.gloveNo = buttonNumber;

            setBuyButtonValues();
        }
		else if(customMenuState == customPlayerMenuState.SHORTS_MENU)
		{
			currentItemPrice = itemsPriceMenu.shortsPrice[buttonNumber-1];
			OwnPlayerShortsMaterial.mainTexture = Resources.Load("Textures/Shorts/Shorts_" + buttonNumber) as Texture2D;
			SetupMyPlayerScript.shortNo = buttonNumber;
			reInstantiatePlayer();

			setBuyButtonValues();

		}
		else if(customMenuState == customPlayerMenuState.TATTOO_MENU)
		{
			currentItemPrice = itemsPriceMenu.tattoosPrice[buttonNumber-1];
			OwnPlayerTattooMaterial.mainTexture = Resources.Load("Textures/BodyTattoos/BodyTattoos_" + buttonNumber) as Texture2D;
			SetupMyPlayerScript.tattooNo = buttonNumber;
			reInstantiatePlayer();

			setBuyButtonValues();

		}
		else if(customMenuState == customPlayerMenuState.SKIN_MENU)
		{
			currentItemPrice = itemsPriceMenu.skinPrice[buttonNumber-1];
			OwnPlayerBodyMaterial.mainTexture = Resources.Load("Textures/SkinColor/Skin_" + buttonNumber) as Texture2D;
			SetupMyPlayerScript.skinNo = buttonNumber;
			reInstantiatePlayer();

            setBuyButtonValues();
        }
	}

	void reInstantiatePlayer()
	{
		// Destroy completes at the end of the frame, and the new player comes 0.1 s later. Invoke
		// finds the method by its name string, so renaming instantiatePlayer breaks this without a
		// compile error.
		Destroy(GameObject.FindGameObjectWithTag("MyPlayer"));
		Invoke("instantiatePlayer",0.1f);
	}

	void instantiatePlayer()
	{
		GameObject Player_Instantiated = Instantiate(Resources.Load("Prefabs/Player_Menu")) as GameObject;
		Player_Instantiated.GetComponent<Animation>().Play("idle");
		// Spins the new player one full turn about y over 4 seconds.
		iTween.RotateAdd(Player_Instantiated, iTween.Hash("y", 360,"Time", 4.0f));

	}

	void resetPlayerForPlacement()
	{
	}

	/// <summary>
	/// Writes the Start snapshot back. Texture parts also reload their saved texture, so
	/// gloveTextures "2" reloads gloves_2.
	/// </summary>
	public void cancelButtonClicked()
    {
        isCancelButtonClicked = true;
        MenuManager.state = MenuManager.MenuState.CUSTOMIZE_MENU;
        if (customMenuState == customPlayerMenuState.BEARD_MENU)
		{
			GameConstants.setBeard (beard);
			SetupMyPlayerScript.beardNo = beardNo;
		}
		else if (customMenuState == customPlayerMenuState.MOUSTACHE_MENU)
		{
			GameConstants.setMoustache (moustache);
			SetupMyPlayerScript.moustacheNo = moustacheNo;
		}
		else if (customMenuState == customPlayerMenuState.HAIR_MENU)
		{
			GameConstants.setHair (hair);
			SetupMyPlayerScript.hairNo = hairNo;
		}
		else if(customMenuState == customPlayerMenuState.GLOVE_MENU)
		{
			OwnPlayerGlovesMaterial.mainTexture = Resources.Load("Textures/Gloves/gloves_" + gloveTextures) as Texture2D;
			GameConstants.setGloves(gloveTextures);
		}
		else if(customMenuState == customPlayerMenuState.SHORTS_MENU)
		{
			OwnPlayerShortsMaterial.mainTexture = Resources.Load("Textures/Shorts/Shorts_" + shortTextures) as Texture2D;
			GameConstants.setShorts(shortTextures);
		}
		else if(customMenuState == customPlayerMenuState.SKIN_MENU)
		{
			OwnPlayerBodyMaterial.mainTexture = Resources.Load("Textures/SkinColor/Skin_" + skinTextures) as Texture2D;
			GameConstants.setSkin(skinTextures);
		}
		else if(customMenuState == customPlayerMenuState.TATTOO_MENU)
		{
			OwnPlayerTattooMaterial.mainTexture = Resources.Load("Textures/BodyTattoos/BodyTattoos_" + tatoosTextures) as Texture2D;
			GameConstants.setTattoo(tatoosTextures);
		}
		// Runs for every part, gloves included, so the preview is rebuilt after the restore.
		reInstantiatePlayer();

		// Exit runs 0.2 s later, after the 0.1 s rebuild, so the pending instantiatePlayer call
		// fires before this component is destroyed.
		Invoke("exitButtonClicked",0.2f);
	}

	  void exitButtonClicked()
     {
		Instantiate(Resources.Load("Menus/PlayerCustomizationMenu"));
		header.GetComponent<HeaderMenuListener>().enableHomeButton();
		Destroy(transform.root.gameObject);
     }

	/// <summary>
	/// Beard, moustache and hair get an empty name and lose their tagged object at once. Gloves,
	/// shorts and skin go back to item 1. Tattoo goes to item 0 only when the Start snapshot held a
	/// tattoo.
	/// </summary>
	public void defaultResetButtonClicked()
	{
		print ("Default reset");
        isResetButtonClicked = true;
    	if (customMenuState == customPlayerMenuState.BEARD_MENU)
		{
			Destroy(GameObject.FindGameObjectWithTag("Beard"));
			GameConstants.setBeard ("");

		}
		else if (customMenuState == customPlayerMenuState.MOUSTACHE_MENU)
		{
			Destroy(GameObject.FindGameObjectWithTag("Moustache"));
			GameConstants.setMoustache ("");
			print ("Get Mustache: " + GameConstants.getMoustache ());
		}
		else if (customMenuState == customPlayerMenuState.HAIR_MENU)
		{
			Destroy(GameObject.FindGameObjectWithTag("Hair"));
			GameConstants.setHair ("");
		}
		else if(customMenuState == customPlayerMenuState.GLOVE_MENU)
		{
			OwnPlayerGlovesMaterial.mainTexture = Resources.Load("Textures/Gloves/gloves_" + 1) as Texture2D;
			GameConstants.setGloves (""+1);

		}
		else if(customMenuState == customPlayerMenuState.SHORTS_MENU)
		{
			OwnPlayerShortsMaterial.mainTexture = Resources.Load("Textures/Shorts/Shorts_" + 1) as Texture2D;
			GameConstants.setShorts (""+1);
			
		}
		else if(customMenuState == customPlayerMenuState.SKIN_MENU)
		{
			OwnPlayerBodyMaterial.mainTexture = Resources.Load("Textures/SkinColor/Skin_" + 1) as Texture2D;
			GameConstants.setSkin (""+1);
		}
		else if(customMenuState == customPlayerMenuState.TATTOO_MENU)
		{
			// tatoosTextures is the value taken on entry, not the current preview.
			if(tatoosTextures != "")
			{
				OwnPlayerTattooMaterial.mainTexture = Resources.Load("Textures/BodyTattoos/BodyTattoos_" + 0) as Texture2D;
				GameConstants.setTattoo (""+0);
			}
		}

        // The defaults are not offered for sale, so the buy button is hidden.
        buyButtonWidget.SetActive(false);

	}

	public void buyButtonClicked()
	{
		// With 500 coins and a price of 200, the balance drops to 300 and key+buttonNumber, such
		// as "Hair_3", is unlocked.
		if (GameConstants.getCoins () >= currentItemPrice)
		{
			// Removes the bought item's entry at index buttonNumber-1.
			Destroy(itemPrices[buttonNumber - 1].gameObject.transform.parent.gameObject);
			GameConstants.updateCoins(GameConstants.getCoins() - currentItemPrice);
			GameConstants.unlockItem(key + buttonNumber);
			// The header is asked to refresh its coin display after the balance changes.
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			buyButtonWidget.SetActive(false);
		}
		else
		{
			// Shortfall passed to the dialog; a price of 200 with 150 coins gives 50.
			GameConstants.neededCoins = currentItemPrice - GameConstants.getCoins();
			// The handler below removes itself when the dialog's confirm fires.
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked ;
			InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
			AlertDialogManager.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));
		}
	}

	void AlertDialogConfirmButtonClicked ()
	{
		Debug.Log ("onclick Event recieved in button listener");
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked ;
	}

	void setBuyButtonValues()
	{
		// The buy button is hidden for an unlocked item and for item 1. For example, button 1 or
		// an unlocked "Glove_3" hides it, while a locked "Beard_2" shows it.
		buyButtonPriceLabel.text = "" + currentItemPrice;
		
		if (GameConstants.isItemUnlocked(key + buttonNumber))
		{
			buyButtonWidget.SetActive(false);
		}
		else if(buttonNumber == 1)
		{
			buyButtonWidget.SetActive(false);
		}
		else
		{
			buyButtonWidget.SetActive(true);
		}
	}

	void OnApplicationPause()
	{
		Debug.Log("Pause Function called ...");
	}

	void OnDisable()
	{
		Debug.Log("Disable Function from Post customization Menu");
        // Any disable that did not go through back or cancel runs cancel, which restores the
        // snapshot. The flag is then cleared for the next time.
        if (!isCancelButtonClicked)
        {
            Debug.Log("Disable Function called due to to force exit.");
            cancelButtonClicked();
        }
        isCancelButtonClicked = false;
	}
}

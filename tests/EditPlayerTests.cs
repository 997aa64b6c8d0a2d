/*
 * Tests the player customization sub menus. Each state builds its item pack and price badges, and
 * clicking an item previews it on the player. Buying spends coins or asks for more. Back, cancel,
 * a forced scene change and reset decide which choice is saved. Open builds the tagged scene
 * objects the menu looks up, registers two glove textures, wires the menu's fields and runs it in
 * the given state.
 */
using UnityEngine;
using Xunit;
using State = editPlayerMenuListener.customPlayerMenuState;

public class EditPlayerTests : SceneTest
{
	/// <summary>
	/// Eight badges, each holding a price label; badge i stands for item i + 1.
	/// </summary>
	static UILabel[] Badges(string prefix, GameObject parent)
	{
		UILabel[] labels = new UILabel[8];
		for (int i = 0; i < labels.Length; i++)
		{
			labels[i] = Add<UILabel>(prefix + " Price" + i, Obj(prefix + " Badge" + i, parent));
		}
		return labels;
	}

	/// <summary>
	/// The customization scene with the player, and the sub menu opened in the given state.
	/// </summary>
	static editPlayerMenuListener Open(State state)
	{
		// Set before the menu runs, so it opens in this sub menu.
		editPlayerMenuListener.customMenuState = state;
		Header();
		Obj("Head", null, "PlayerHead");
		Obj("Left Hand", null, "leftHand");
		Obj("Right Hand", null, "rightHand");
		Obj("Player", null, "MyPlayer").AddComponent<Animation>();
		// This tagged prefab is what replaces the player when a hair choice rebuilds the model.
		Prefab<Animation>("Prefabs/Player_Menu").gameObject.tag = "MyPlayer";
		foreach (int n in new[] { 2, 4 })
		{
			// Only gloves 2 and 4 exist as textures, the ones the glove tests pick and restore.
			Resources.assets["Textures/Gloves/gloves_" + n] = new Texture2D(1, 1);
		}
		editPlayerMenuListener menu = Add<editPlayerMenuListener>("Edit Menu");
		GameObject g = menu.gameObject;
		menu.parentPrefab = Obj("Pack Parent", g);
		menu.skinMenuItems = Obj("Skin Items", g);
		menu.colorPickerWidget = Obj("Color Picker", g);
		menu.buyButtonWidget = Obj("Buy", g);
		menu.buyButtonPriceLabel = Add<UILabel>("Buy Price", menu.buyButtonWidget);
		menu.itemPrices = Badges("Item", g);
		menu.skinPrices = Badges("Skin", menu.skinMenuItems);
		menu.OwnPlayerGlovesMaterial = new Material();
		menu.OwnPlayerBodyMaterial = new Material();
		menu.OwnPlayerTattooMaterial = new Material();
		menu.OwnPlayerShortsMaterial = new Material();
		Run(g);
		return menu;
	}

	static GameObject HomeButton()
	{
		return GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().homeButton;
	}

	[Theory]
	[InlineData(State.GLOVE_MENU, "GlovePack", "Glove_", "100")]
	[InlineData(State.BEARD_MENU, "BeardPack", "Beard_", "150")]
	[InlineData(State.HAIR_MENU, "HairsPack", "Hair_", "150")]
	[InlineData(State.MOUSTACHE_MENU, "MoustachePack", "Moustache_", "100")]
	[InlineData(State.SHORTS_MENU, "ShortsPack", "Short_", "100")]
	[InlineData(State.SKIN_MENU, "SkinColorPack", "Skin_", "200")]
	[InlineData(State.TATTOO_MENU, "TattooPack", "Tattoo_", "250")]
	public void SubMenuShowsItsPackPricesAndUnlockedItems(State state, string pack, string key, string secondPrice)
	{
		// Unlocking item 3 hides badge 2. Item 1 gets no price text, and item 2 shows the state's
		// price.
		PlayerPrefs.SetInt(key + "3", 1);
		editPlayerMenuListener menu = Open(state);
		Assert.Equal(pack + "(Clone)", menu.parentPrefab.transform.GetChild(0).gameObject.name);
		UILabel[] prices = state == State.SKIN_MENU ? menu.skinPrices : menu.itemPrices;
		Assert.Null(prices[0].text);
		Assert.Equal(secondPrice, prices[1].text);
		Assert.False(InScene("Item Badge2"));
		Assert.False(InScene("Skin Badge2"));
		Assert.True(InScene("Item Badge1"));
		Assert.True(InScene("Item Badge3"));
		Assert.False(HomeButton().activeSelf);
		Assert.False(menu.buyButtonWidget.activeSelf);
		Assert.Equal(MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU, MenuManager.state);
	}

	[Fact]
	public void ItemClickPreviewsAndBuyUnlocks()
	{
		editPlayerMenuListener menu = Open(State.GLOVE_MENU);
		// Item 1 needs no buy button; item 2 is put on the gloves material and offered at 100.
		menu.ItemButtonClicked(Obj("1"));
		Assert.False(menu.buyButtonWidget.activeSelf);
		menu.ItemButtonClicked(Obj("2"));
		Assert.Same(Resources.Load("Textures/Gloves/gloves_2"), menu.OwnPlayerGlovesMaterial.mainTexture);
		Assert.Equal(2, SetupMyPlayerScript.gloveNo);
		Assert.True(menu.buyButtonWidget.activeSelf);
		Assert.Equal("100", menu.buyButtonPriceLabel.text);

		// Buying leaves 200 coins, updates the header count, unlocks Glove_2 and hides its badge;
		// clicking it again then shows no buy button.
		menu.buyButtonClicked();
		Assert.Equal(200, GameConstants.getCoins());
		Assert.Equal("200", GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().coinsLabel.text);
		Assert.True(GameConstants.isItemUnlocked("Glove_2"));
		Assert.False(InScene("Item Badge1"));
		Assert.False(menu.buyButtonWidget.activeSelf);
		menu.ItemButtonClicked(Obj("2"));
		Assert.False(menu.buyButtonWidget.activeSelf);
	}

	[Fact]
	public void BuyShortOfCoinsAsksForTheRestAndHairRebuildsThePlayer()
	{
		editPlayerMenuListener menu = Open(State.HAIR_MENU);
		// Hair 8 swaps the player for a Player_Menu clone turned to 360 degrees on y.
		menu.ItemButtonClicked(Obj("8"));
		Assert.Equal(8, SetupMyPlayerScript.hairNo);
		Assert.False(InScene("Player"));
		GameObject player = GameObject.FindGameObjectWithTag("MyPlayer");
		Assert.Equal("Player_Menu(Clone)", player.name);
		Assert.Equal(360, player.transform.localEulerAngles.y);

		// Short of coins, buying records 200 more needed, opens the insufficient-funds dialog and
		// leaves both coins and lock as they were.
		menu.buyButtonClicked();
		Assert.Equal(200, GameConstants.neededCoins);
		Assert.True(InScene("InsufficientAmoutDialog(Clone)"));
		Assert.Equal(300, GameConstants.getCoins());
		Assert.False(GameConstants.isItemUnlocked("Hair_8"));
	}

	[Fact]
	public void BackSavesTheChoice()
	{
		editPlayerMenuListener menu = Open(State.GLOVE_MENU);
		menu.ItemButtonClicked(Obj("2"));
		// Back saves glove 2, returns to the customization menu with the home button shown, and
		// resets the sub menu state.
		menu.backButtonClicked();
		Assert.Equal("2", GameConstants.getGloves());
		Assert.True(InScene("PlayerCustomizationMenu(Clone)"));
		Assert.False(InScene("Edit Menu"));
		Assert.True(HomeButton().activeSelf);
		Assert.Equal(State.MAIN_CUSTOMMENU_STATE, editPlayerMenuListener.customMenuState);
	}

	[Fact]
	public void CancelAndForcedExitRestoreTheStartValues()
	{
		GameConstants.setGloves("4");
		editPlayerMenuListener menu = Open(State.GLOVE_MENU);
		menu.ItemButtonClicked(Obj("2"));
		// Cancel restores the saved glove 4 on both the setting and the material.
		menu.cancelButtonClicked();
		Assert.Equal("4", GameConstants.getGloves());
		Assert.Same(Resources.Load("Textures/Gloves/gloves_4"), menu.OwnPlayerGlovesMaterial.mainTexture);
		Assert.Equal(MenuManager.MenuState.CUSTOMIZE_MENU, MenuManager.state);
		Assert.True(InScene("PlayerCustomizationMenu(Clone)"));
		Assert.False(InScene("Edit Menu"));

		menu = Open(State.GLOVE_MENU);
		menu.ItemButtonClicked(Obj("2"));
		// Leaving through a scene load restores the material as well.
		Application.LoadLevelAsync("Empty");
		Assert.Same(Resources.Load("Textures/Gloves/gloves_4"), menu.OwnPlayerGlovesMaterial.mainTexture);

		// Cancel also puts the beard number back to the 3 it had on opening.
		SetupMyPlayerScript.beardNo = 3;
		menu = Open(State.BEARD_MENU);
		menu.ItemButtonClicked(Obj("5"));
		menu.cancelButtonClicked();
		Assert.Equal(3, SetupMyPlayerScript.beardNo);
	}

	[Fact]
	public void ResetSetsTheDefaults()
	{
		GameConstants.setSkin("3");
		GameConstants.setHair("Hair_2");
		GameConstants.setTattoo("3");
		foreach (State state in new[] { State.SKIN_MENU, State.HAIR_MENU, State.TATTOO_MENU })
		{
			editPlayerMenuListener menu = Open(state);
			menu.ItemButtonClicked(Obj("5"));
			// Reset hides the buy button, and back then saves the defaults: skin 1, no hair and
			// tattoo 0.
			menu.defaultResetButtonClicked();
			Assert.False(menu.buyButtonWidget.activeSelf);
			menu.backButtonClicked();
		}
		Assert.Equal(new[] { "1", "", "0" }, new[] { GameConstants.getSkin(), GameConstants.getHair(), GameConstants.getTattoo() });

		editPlayerMenuListener hair = Open(State.HAIR_MENU);
		// Reset covers only what was chosen before it: hair 5 clicked afterwards is saved as
		// Hair_5, prefix included, unlike the bare glove number.
		hair.defaultResetButtonClicked();
		hair.ItemButtonClicked(Obj("5"));
		hair.backButtonClicked();
		Assert.Equal("Hair_5", GameConstants.getHair());
	}
}

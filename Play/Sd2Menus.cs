/*
 * Builds sd2's main-menu UI under one active root. BuildMenus makes the root, its camera, the
 * position markers, the coin stats, the loading label and the message box, then calls the panel
 * builders, which hang their opening buttons on the main window. The panel builders share the
 * fields here: each coin label and each panel's back button goes into a list for Build to wire
 * later, and the buy and equip items are keyed by names from Key. The static item and price arrays
 * are parallel, so an item and its price sit at the same index.
 */
using System.Collections.Generic;
using UnityEngine;
using static Scenes;

// sd2's menus: the main menu with its camera and buttons, the Facebook popup, the message box, the store,
// the inventory, the profile, the friends windows and the achievements and missions panels.
partial class Sd2
{
	/// <summary>
	/// The bed order also sets the inventory's bedID and the order of the cart's bed models, and
	/// each price sits at its bed's index, so SteamBed costs 1500 and CoffinBed 8000.
	/// </summary>
	static readonly string[] Beds = { "SteamBed", "SpikyBed", "ChainsawBed", "DualChainsawBed", "CoffinBed" };
	static readonly int[] BedPrices = { 1500, 2500, 4000, 6000, 8000 };
	static readonly string[] Weapons = { "AK47", "Crossbow", "Shotgun", "Revolver" };	// and the Colt, owned from the start
	static readonly int[] WeaponPrices = { 2000, 3000, 4000, 5000 };
	static readonly string[] PowerUps = { "Health", "Key", "SpeedMove", "Cage" };	// SetCoinStats.PowerUpRefArray order
	static readonly int[] PowerUpPrices = { 100, 150, 200, 250 };
	/// <summary>
	/// Each SKU names one ClickBuyStoreBtn in the inner store panel.
	/// </summary>
	static readonly string[] Skus = { "Coins750", "Coins4500", "Coins18000", "Keys25", "Keys110", "Keys300", "AdFree" };

	/// <summary>
	/// ui is the menu root, and onScreen, offLeft and offRight are empty markers whose transforms
	/// the friends buttons receive.
	/// </summary>
	GameObject ui, mainWindow, messageBox, loading;
	Camera menuCamera;
	SetCoinStats coins;
	UILabel profileName, profileScore;
	Transform onScreen, offLeft, offRight;
	/// <summary>
	/// A single texture is shared by every buy button.
	/// </summary>
	readonly Texture purchased = Tex("Purchased");
	readonly List<UILabel> coinLabels = new List<UILabel>();
	readonly List<Click_BackBtn> backs = new List<Click_BackBtn>();

	/// <summary>
	/// Turns an item name into its key, so SpikyBed gives C_SPIKYBED and Colt gives C_COLT.
	/// </summary>
	static string Key (string item) { return "C_" + item.ToUpperInvariant(); }

	void BuildMenus ()
	{
		ui = UIRoot("MainMenu", true);
		MainMenu menu = Add<MainMenu>(ui);
		// The menu camera is left Untagged, so the cart's camera is the only one in sd2 tagged
		// MainCamera.
		menuCamera = Cam(Obj("Camera", ui), "Untagged");
		onScreen = Obj("OnScreen", ui).transform;
		offLeft = Obj("OffLeft", ui).transform;
		// OffLeft and OffRight sit 1000 to either side, past Commands.OffScreen's limit of 500, so
		// a panel placed there is left out of show and click.
		offLeft.localPosition = new Vector3(-1000f, 0f, 0f);
		offRight = Obj("OffRight", ui).transform;
		offRight.localPosition = new Vector3(1000f, 0f, 0f);
		coins = Add<SetCoinStats>(Obj("CoinStats", ui));
		// This key has the same C_ form that Key produces.
		coins.powerUppref = "C_COINS";
		// The loading label serves as MainMenu's label and is also the one FBConnect gets, and it
		// starts hidden.
		menu.label = loading = Label(ui, "Loading", "Loading...").gameObject;
		Add<RotateUI>(loading);
		loading.SetActive(false);

		messageBox = Obj("MessageBox", ui);
		// The box is parked 400 up, which Commands.OffScreen counts as off screen. Its spring is
		// disabled and targets that same spot, so the box starts unseen.
		messageBox.transform.localPosition = new Vector3(0f, 400f, -250f);
		Add<MessagePanelController>(messageBox);
		SpringPosition spring = Add<SpringPosition>(messageBox);
		spring.target = messageBox.transform.localPosition;
		spring.enabled = false;
		Label(messageBox, "ItemDescription", "");

		// MainMenu's buttons object is the main window, which holds the play and quit buttons and
		// each panel's opening button.
		mainWindow = menu.buttons = Obj("MainMenuWindow", ui);
		Button<ClickPlay>(mainWindow, "PlayBtn").cutsceneManagerRef = cutscene;
		Button<ClickQuit>(mainWindow, "QuitBtn");

		// BuildProfile runs first because it sets profileName and profileScore, which
		// BuildFacebook hands to FBConnect.
		BuildProfile();
		BuildFacebook();
		BuildStore();
		BuildInventory();
		BuildFriends();
		BuildAchievementsPanel();
		BuildMissions();
	}

	// The UI stands apart from the track, so that its buttons' colliders never touch the cart.
	static GameObject UIRoot (string name, bool active)
	{
		GameObject go = Obj(name, null, active);
		go.transform.position = new Vector3(0f, 10000f, 0f);
		return go;
	}

	GameObject Panel (string name)
	{
		// Every panel starts inactive with a back button, which goes into backs so Build can wire
		// it once the game-over menu exists.
		GameObject panel = Obj(name, ui, false);
		backs.Add(Button<Click_BackBtn>(panel, "BackBtn"));
		return panel;
	}

	/// <summary>
	/// Build hands every label collected here to the coin stats as one array.
	/// </summary>
	void CoinLabel (GameObject parent) { coinLabels.Add(Label(parent, "Coins", "0")); }

	void BuildFacebook ()
	{
		GameObject popup = Obj("FacebookPopup", mainWindow, false);
		Label(popup, "Message", "Connect with Facebook");
		GameObject get500 = Label(popup, "Get500Coins", "Get free coins").gameObject;
		// FbPopUp sits on the main window itself and shares the popup with the Facebook button.
		Add<FbPopUp>(mainWindow).POPUP = popup;
		FBConnect fb = Button<FBConnect>(mainWindow, "FacebookBtn");
		fb.POPUP = popup;
		fb.Loading = loading;
		fb.Get500Coins = get500;
		fb.updateCoins = coins;
		fb.ProfileName = profileName;
		fb.ProfileScore = profileScore;
	}

	void BuildStore ()
	{
		GameObject store = Panel("StoreMenu");
		CoinLabel(store);
		ClickStoreBtn open = Button<ClickStoreBtn>(mainWindow, "StoreBtn");
		open.storeMenuRef = store;
		open.updateCoins = coins;

		// The beds panel starts shown and the other three start hidden, which matches the beds tab
		// starting on.
		GameObject beds = Obj("BedsPanel", store), weapons = Obj("WeaponsPanel", store, false);
		GameObject powerUps = Obj("PowerupsPanel", store, false), inner = Obj("InnerStorePanel", store, false);
		Shop<ClickBuyBeds>(beds, Beds, BedPrices, "BedPrefName");
		Shop<ClickBuyWeapons>(weapons, Weapons, WeaponPrices, "GunPrefName");
		// counted comes back in PowerUps order, so counted[i], its quantity label and
		// PowerUpRefArray[i] all refer to the same power-up.
		ClickBuyPowerUps[] counted = Shop<ClickBuyPowerUps>(powerUps, PowerUps, PowerUpPrices, "PowerupPrefName");
		coins.PowerUpRefArray = new UILabel[PowerUps.Length];
		for (int i = 0; i < PowerUps.Length; i++)
		{
			counted[i].PowerUpQuantity = coins.PowerUpRefArray[i] = Label(counted[i].gameObject, "Quantity", "0");
			// PowerupPrefName was already set by Wire inside Shop, so PowerUpOnStart gets the same
			// key as the buy button, for example C_HEALTH.
			Add<PowerUpOnStart>(counted[i].PowerUpQuantity.gameObject).Pref = counted[i].PowerupPrefName;
		}
		// The SKU buttons get only their name and texture, with no wiring.
		foreach (string sku in Skus)
			Button<ClickBuyStoreBtn>(inner, sku);

		Texture[] t1 = Tabs("Beds"), t2 = Tabs("Weapons"), t3 = Tabs("Powerups"), t4 = Tabs("InnerStore");
		ClickStoreBeds bedsTab = Tab<ClickStoreBeds>(store, "BedsTab", t1, true);
		ClickStoreWeapons weaponsTab = Tab<ClickStoreWeapons>(store, "WeaponsTab", t2, false);
		ClickStorePowerups powerUpsTab = Tab<ClickStorePowerups>(store, "PowerupsTab", t3, false);
		ClickStoreInnerStore innerTab = Tab<ClickStoreInnerStore>(store, "InnerStoreTab", t4, false);
		bedsTab.bedBtnTextures = t1;
		weaponsTab.weaponBtnTextures = t2;
		powerUpsTab.PowerupBtnTextures = t3;
		innerTab.InnerStoreBtnTextures = t4;
		// Each tab takes only the keys that name its own public fields. _disableBedsRef and
		// _disableBedRef both map to the beds tab, so a field under either spelling is set.
		Dictionary<string, object> refs = new Dictionary<string, object> {
			{ "storePanelBeds", beds }, { "storePanelWeapons", weapons }, { "storePanelPowerups", powerUps },
			{ "storePanelInnerStore", inner }, { "_disableBedsRef", bedsTab }, { "_disableBedRef", bedsTab },
			{ "_disableWeaponsRef", weaponsTab }, { "_disablePowerupsRef", powerUpsTab },
			{ "_disableInnerStoreRef", innerTab }, { "updatePowerUp", coins } };
		foreach (Component tab in new Component[] { bedsTab, weaponsTab, powerUpsTab, innerTab })
			Wire(tab, refs);
	}

	/// <summary>A store panel: a buy button for each item, with its price label; keyField names the script's
	/// PlayerPrefs key field.</summary>
	T[] Shop<T> (GameObject panel, string[] items, int[] prices, string keyField) where T : Component
	{
		// The buttons are returned in items order, one per item.
		T[] buttons = new T[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			T buy = buttons[i] = Button<T>(panel, items[i]);
			// The price label's text is the bare number, such as 2500.
			Label(buy.gameObject, "Price", prices[i].ToString());
			// Wire sets only the fields that T declares, so one dictionary serves every buy
			// script. For ClickBuyBeds at index 1 this gives PriceInCoins 2500 and BedPrefName
			// C_SPIKYBED.
			Wire(buy, new Dictionary<string, object> { { "PriceInCoins", prices[i] }, { keyField, Key(items[i]) },
				{ "purchasedTexture", purchased }, { "btnTexture", buy.GetComponent<UITexture>() },
				{ "messageBoxPanel", messageBox }, { "updateCoins", coins } });
		}
		return buttons;
	}

	void BuildInventory ()
	{
		GameObject inventory = Panel("InventoryMenu");
		CoinLabel(inventory);
		ClickInventoryBtn open = Button<ClickInventoryBtn>(mainWindow, "InventoryBtn");
		open.inventoryRef = inventory;
		open.SetCoinsRef = coins.gameObject;
		// The inventory button and the stats button open the same inventory panel.
		ClickStatsBtn stats = Button<ClickStatsBtn>(mainWindow, "StatsBtn");
		stats.inventoryRef = inventory;
		stats.SetCoinsRef = coins.gameObject;
		GameObject beds = Obj("BedsList", inventory), weapons = Obj("WeaponsList", inventory, false);
		Texture[] equip = { Tex("Equip"), Tex("Equipped") };
		// bedID runs from 1 to 5 in Beds order, which is the same index as the bed's model in
		// BedManagerScript.bedObjects, where index 0 is the plain bed.
		for (int i = 0; i < Beds.Length; i++)
		{
			BedStats bed = Add<BedStats>(Obj(Beds[i], beds));
			bed.bedID = i + 1;
			bed.itemName = Key(Beds[i]);
			// Every equip button is named EquipBtn, so click needs a path end such as
			// SpikyBed/EquipBtn to pick one.
			Button<ClickEquipBtn>(bed.gameObject, "EquipBtn").equipTexture = equip;
		}
		// The loop runs one past Weapons to put the Colt first: weaponID 0 is the Colt and 1 to 4
		// are the bought weapons.
		for (int i = 0; i <= Weapons.Length; i++)
		{
			string name = i == 0 ? "Colt" : Weapons[i - 1];
			WeaponStats weapon = Add<WeaponStats>(Obj(name, weapons));
			weapon.weaponID = i;
			weapon.itemName = Key(name);
			Button<ClickEquipBtn>(weapon.gameObject, "EquipBtn").equipTexture = equip;
		}
		Texture[] t1 = Tabs("Beds"), t2 = Tabs("Weapons");
		ClickInventoryBeds bedsTab = Tab<ClickInventoryBeds>(inventory, "BedsTab", t1, true);
		ClickInventoryWeapons weaponsTab = Tab<ClickInventoryWeapons>(inventory, "WeaponsTab", t2, false);
		bedsTab.bedBtnTextures = t1;
		weaponsTab.weaponBtnTextures = t2;
		// Both tabs get both lists, and each tab points at the other.
		bedsTab.storePanelBeds = weaponsTab.storePanelBeds = beds;
		bedsTab.storePanelWeapons = weaponsTab.storePanelWeapons = weapons;
		bedsTab._disableWeaponsRef = weaponsTab;
		weaponsTab._disableBedRef = bedsTab;
	}

	void BuildProfile ()
	{
		GameObject profile = Panel("ProfileWindow");
		CoinLabel(profile);
		ClickMeBtn me = Button<ClickMeBtn>(mainWindow, "MeBtn");
		me.inventoryRef = profile;
		me.updateCoins = coins;
		// These labels are also stored in fields so that BuildFacebook can use them.
		me.ProfileName = profileName = Label(profile, "ProfileName", "Guest");
		me.ProfileScore = profileScore = Label(profile, "ProfileScore", "Score    0");
		// The redeem popup starts hidden, and its close button uses the same script as the buy-key
		// window's cancel button.
		GameObject popup = Obj("RedeemPopup", profile, false);
		Label(popup, "Message", "Collect more than 25 zombie heads to redeem 500 coins");
		Button<ClickCancelBuyContinue>(popup, "CloseBtn");
		RedeemCoins redeem = Button<RedeemCoins>(profile, "RedeemBtn");
		redeem.redeemPopup = popup;
		redeem.updateCoins = coins;
	}

	void BuildFriends ()
	{
		// These two windows are not made with Panel. They start inactive at OffRight, each with
		// its own back button, and they stay out of backs.
		GameObject friends = Obj("FriendsMenu", ui, false), fbProfile = Obj("FBProfileWindow", ui, false);
		foreach (GameObject panel in new[] { friends, fbProfile })
		{
			panel.transform.localPosition = offRight.localPosition;
			ClickFriendsBack back = Button<ClickFriendsBack>(panel, "FriendsBackBtn");
			back.mainMenuWindow = mainWindow;
			back.newTransformLeft = offRight;
			back.masterTransform = onScreen;
		}
		Label(friends, "Title", "Friends");
		Label(fbProfile, "Title", "Facebook profile");
		ClickFriendsBtn open = Button<ClickFriendsBtn>(mainWindow, "FriendsBtn");
		open.friendsMenuRef = friends;
		open.fbProfileWindowRef = fbProfile;
		// FriendsBtn gets both windows along with the OffLeft and OnScreen markers.
		open.newTransform = offLeft;
		open.masterTransform = onScreen;
	}

	void BuildAchievementsPanel ()
	{
		GameObject panel = Panel("AchievementsMenu");
		GameObject grid = Add<AchievementRefScript>(panel).achGrid = Obj("Grid", panel);
		// One label is made per achievement string, named after that string and showing it, each
		// with a Locked sprite child.
		foreach (string name in Achievements.AchievmentStrings)
			Sprite(Obj("Locked", Label(grid, name, name).gameObject), Tex("Locked"));
		Button<ClickAchievementsBtn>(mainWindow, "AchievementsBtn").achPanel = panel;
	}

	void BuildMissions ()
	{
		GameObject panel = Panel("MissionsMenu");
		GameObject grid = Add<MissionRefScript>(panel).missionGrid = Obj("Grid", panel);
		// Ten challenges are made, Challenge1 to Challenge10, and each label gets a Tick sprite
		// child.
		for (int i = 1; i <= 10; i++)
			Sprite(Obj("Tick", Label(grid, "Challenge" + i, "Challenge " + i).gameObject), Tex("Tick"));
		Button<ClickMissionBtn>(mainWindow, "MissionsBtn").challangesPanel = panel;
	}
}

/*
 * Builds the sd2 scene when the engine loads it. Build makes the managers and the cutscene
 * manager, then calls the partial builders for the menus, the HUD, the game-over menu and the
 * cart, which fill the shared fields and leave each other the references they cannot yet set.
 * Build then wires what spans them: it gives the cart to the continue button, the cutscene and the
 * main-menu button, and gives the game-over root to every back button. The order matters, because
 * BuildGameOver reads pause from BuildHUD and BuildCart reads fields that both of them set.
 */
using UnityEngine;
using static Scenes;

// The scene sd2 as the editor held it: the menus (Sd2Menus), the cart and prefabs (Sd2Run), the HUD, the
// game-over menu, the cutscene objects and the managers, each wired as the inspector had them.
partial class Sd2
{
	/// <summary>
	/// These are references the builders leave for one another and for Build, and each stays null
	/// until its builder has run.
	/// </summary>
	GameObject hud, gameOverRoot;
	CutsceneManager cutscene;
	GamePause pause;
	GameOver gameOver;
	ClickPlayAgain playAgain;
	HUDUpdation hudUpdation;
	PowerUpPanelScript powerUpPanel;
	ClickOnContinueKey continueKey;
	ClickMainMenu home;

	public void Build ()
	{
		GameObject managers = Obj("Managers", null);
		// gameOver is set first, because BuildGameOver and BuildCart both wire it.
		gameOver = Add<GameOver>(managers);
		gameOver.screenshot = Add<CaptureScreenshot>(managers);
		gameOver.poster = Add<Post2Server>(managers);
		Add<Cache>(managers);
		// cutscene must exist before BuildMenus and BuildGameOver, which hand it to the play
		// button and the play-again button.
		cutscene = Add<CutsceneManager>(Obj("CutsceneManager", managers));
		// The start and main-menu cutscene objects start active and CutScene starts inactive. The
		// back buttons get all three, and the cutscene manager gets the first two.
		GameObject startCutScene = Obj("StartCutScene", null), cutsceneMainMenu = Obj("CutsceneMainMenu", null);
		GameObject cutScene = Obj("CutScene", null, false);

		BuildMenus();
		BuildHUD();
		BuildGameOver();
		BuildCart();
		// The cart exists only after BuildCart, so the continue button and game over get it here
		// rather than in BuildGameOver.
		continueKey.centralObject = gameOver.controller = cart;

		cutscene.mainMenuWindow = mainWindow;
		cutscene.startCutScene = startCutScene;
		cutscene.cutsceneMainMenu = cutsceneMainMenu;
		cutscene.HUD = hud;
		cutscene.controller = cart;
		// This takes a snapshot of the coin labels that the store, inventory and profile panels
		// added, so a label added after this line would not be in the array.
		coins.CoinLabelRef = coinLabels.ToArray();
		// Each panel's back button is wired here because gameOverRoot is set only by
		// BuildGameOver, which runs after BuildMenus made the buttons.
		foreach (Click_BackBtn back in backs)
		{
			back.mainMenuWindow = mainWindow;
			back.gameOverMenu = gameOverRoot;
			back.cutScene = cutScene;
			back.startCutScene = startCutScene;
			back.cutsceneMainMenu = cutsceneMainMenu;
		}
		home.controller = cart;

		// The remaining managers need the cart, the HUD, the pause button or the game-over root,
		// so they are built last.
		GameStartManager start = Add<GameStartManager>(Obj("GameStartManager", managers));
		start.pauseObj = pause;
		start.MainMenuCamera = menuCamera;
		start.HUD = hud;
		GameScore score = Add<GameScore>(Obj("GameScore", managers));
		score.controller = cart;
		Achievements achievements = Add<Achievements>(score.gameObject);
		achievements.controller = cart;
		achievements.scorer = score;
		achievements.HUD = hudUpdation;
		achievements.achievementTextures = new Texture[] { Tex("Achievement1"), Tex("Achievement5"), Tex("Achievement8") };
		SoundManager sound = Add<SoundManager>(Obj("SoundManager", managers));
		// Clip names run from the prefix plus 0, so six Zombie clips are named Zombie0 to Zombie5.
		sound.zombieSoundClips = Clips("Zombie", 6);
		sound.playerSoundClips = Clips("Player", 6);
		sound.weaponSoundClips = Clips("Weapon", 7);
		sound.dialogSoundClips = Clips("Dialog", 11);
		sound.powerupSoundClips = Clips("Powerup", 5);
		sound.BGMs = new AudioClip[] { Clip("OpeningBGM"), Clip("InGameBGM"), Clip("GameOverBGMFinal") };
		sound.gameOverMenu = gameOverRoot;
	}

	void BuildHUD ()
	{
		// The HUD starts inactive at UIRoot's height. Its labels start at 0, 0 and 100, and the
		// last one matches the cart's starting health set in BuildCart.
		hud = UIRoot("HUD", false);
		hudUpdation = Add<HUDUpdation>(hud);
		hudUpdation.scoreLabel = Label(hud, "Score", "0");
		hudUpdation.coinsLabel = Label(hud, "Coins", "0");
		hudUpdation.healthLabel = Label(hud, "Health", "100");
		hudUpdation.speedProgressSlider = Add<UISlider>(Obj("SpeedMovesSlider", hud, false));
		// CageSliderReference holds a GameObject rather than the UISlider, so the slider is added
		// onto the object the field receives.
		Add<UISlider>(hudUpdation.CageSliderReference = Obj("CageSlider", hud, false));
		GameObject achievement = hudUpdation.AchievementUnlockedPanel = Obj("AchievementPanel", hud, false);
		AchievementPanel panel = Add<AchievementPanel>(achievement);
		panel.achievementTexture = Sprite(Obj("Badge", achievement), null);
		panel.achievementLabel = Label(achievement, "Name", "");
		GameObject flash = Obj("DamageFlash", hud, false);
		hudUpdation.damageFlash = Add<FadeTexture>(flash);
		// The fade works on the sprite that sits on the flash's own object.
		hudUpdation.damageFlash.fadingTexture = Sprite(flash, Tex("DamageFlash"));

		pause = Button<GamePause>(hud, "PauseBtn");
		// The pause menu is an inactive child of the HUD that holds only its title.
		GameObject pauseMenu = pause.pauseMenu = Obj("PauseMenu", hud, false);
		Label(pauseMenu, "Title", "Paused");

		ClickPowerUpEquip powerUpBtn = Button<ClickPowerUpEquip>(hud, "PowerUpBtn");
		Sprite(powerUpBtn.powerUpBtnGlow = Obj("Glow", powerUpBtn.gameObject), Tex("Glow"));
		// The power-up panel starts hidden, and each of its three equip buttons points back at
		// PowerUpBtn.
		GameObject powerUps = powerUpBtn.powerupsPanel = Obj("PowerUpPanel", hud, false);
		powerUpPanel = Add<PowerUpPanelScript>(powerUps);
		powerUpPanel.HealthPowerUp = PowerUp(powerUps, "HealthPowerUp", PowerupsTypes.Health, powerUpBtn);
		powerUpPanel.SharkCagePowerUp = PowerUp(powerUps, "CagePowerUp", PowerupsTypes.Cage, powerUpBtn);
		powerUpPanel.SpeedMovesPowerUp = PowerUp(powerUps, "SpeedMovesPowerUp", PowerupsTypes.SpeedMoves, powerUpBtn);
	}

	/// <summary>
	/// This makes one equip button in the HUD's power-up panel. The two-string PowerUp in Sd2Run
	/// makes pick-up prefabs instead.
	/// </summary>
	static GameObject PowerUp (GameObject panel, string name, PowerupsTypes type, ClickPowerUpEquip button)
	{
		EquipPowerUp equip = Button<EquipPowerUp>(panel, name);
		equip.currType = type;
		equip.powerUpBtn = button.gameObject;
		return equip.gameObject;
	}

	void BuildGameOver ()
	{
		// The whole menu starts inactive. gameOver.gameOverMenu and this field share one root,
		// which Build also hands to the back buttons and the sound manager.
		gameOverRoot = gameOver.gameOverMenu = UIRoot("GameOverMenuRoot", false);
		GameOverMenu menu = Add<GameOverMenu>(gameOverRoot);
		// The loading label is made active and then turned off, so GameOverMenu holds a reference
		// to a hidden object.
		menu.label = Label(gameOverRoot, "Loading", "Loading...").gameObject;
		menu.label.SetActive(false);
		menu.buttons = Obj("Buttons", gameOverRoot);
		playAgain = Button<ClickPlayAgain>(menu.buttons, "PlayAgainBtn");
		playAgain.gameOverRef = menu;
		playAgain.pauseRef = pause;
		playAgain.cutsceneRef = cutscene;
		home = Button<ClickMainMenu>(menu.buttons, "MainMenuBtn");
		home.gameOverRef = menu;
		home.pauseRef = pause;

		// The buy-key window and the continue dialog start hidden under the same root. The
		// continue key button gets the buy-key window, and the dialog's disabler gets the home
		// button.
		GameObject buyKey = Obj("BuyKeyWindow", gameOverRoot, false);
		Label(buyKey, "Message", "No keys left");
		Button<ClickContinueKeyShopBtn>(buyKey, "ShopBtn");
		Button<ClickCancelBuyContinue>(buyKey, "CancelBtn");

		GameObject dialog = gameOver.continueDialog = Obj("ContinueDialog", gameOverRoot, false);
		DisableContinueDialog disable = Add<DisableContinueDialog>(dialog);
		disable.homeBtn = home.gameObject;
		disable.keysLeftTxt = Add<TextMesh>(Obj("KeysLeft", dialog));
		ClickOnContinueKey key = Button<ClickOnContinueKey>(dialog, "ContinueKeyBtn");
		key.buyContinueKeyWindow = buyKey;
		// The countdown, with its ring and a label reading 7, starts inactive under the dialog.
		key.countdownTimer = Obj("CountdownTimer", dialog, false);
		Add<CountdownTimer>(key.countdownTimer);
		Add<TimerRingRotation>(Sprite(Obj("Ring", key.countdownTimer), Tex("TimerRing")).gameObject);
		key.counterDownLabel = Label(key.countdownTimer, "Count", "7");
		// This is kept so Build can give it the cart once BuildCart has run.
		continueKey = key;
	}
}

/*
 * Drives the launcher and sd2's menus through typed commands on a Harness, then checks the screen
 * text that show prints, which objects are active, PlayerPrefs, and the ZombieStats.json rows in
 * the harness's data folder. LaunchAs builds each world and writes the prefs before the launcher
 * tap, so the menus and the launch's row upload or download see them. The path helpers find
 * objects by path suffix, and Rows, Row and AddRow read and write the JSON array of rows. Tests
 * run one at a time, since the assembly turns parallelization off and they share static state such
 * as EngineHost, PlayerPrefs and DailyChallenges.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

// The launcher and sd2's main menu and its panels, through Play's scenes.
public class MenuTests
{
	// A fresh world with the given PlayerPrefs (key, value pairs) saved, the launcher's Play tapped and sd2 settled.
	internal static Harness LaunchAs (string fbUser, string ping, params object[] prefs)
	{
		// The Facebook user and ping map go into environment variables before the harness starts
		// the launcher, so the new world reads them from its first frame.
		Harness h = new Harness(fbUser, ping);
		FB.Init(null);		// a new process starts signed out of Facebook
		// Prefs are flat key/value pairs: a string value goes to SetString and any other value is
		// cast to int. A value of another type throws InvalidCastException, and an odd count
		// throws at prefs[i + 1]. For example, ("C_NAME", "Bob", "C_COINS", 10) stores one string
		// and one int.
		for (int i = 0; i < prefs.Length; i += 2)
			if (prefs[i + 1] is string s) PlayerPrefs.SetString((string)prefs[i], s); else PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
		// The prefs must already be written when this tap happens, because the tests expect the
		// menu and the first-row upload to read them.
		h.Do("tap 240 415", "frames 5");
		return h;
	}

	static Harness Launch (params object[] prefs) { return LaunchAs(null, null, prefs); }

	// Any object, active or not, whose path ends so.
	internal static GameObject O (string path)
	{
		// A "/" goes in front of both sides, so the match is on whole path segments: "Tick" finds
		// ".../Challenge1/Tick" but not ".../NoTick". First throws when nothing matches and takes
		// the earliest match when several paths end alike, so short paths such as "SpikyBed"
		// depend on the order of the objects.
		return EngineHost.Objects.First(g => ("/" + Commands.Path(g)).EndsWith("/" + path));
	}

	static bool Active (string path) { return O(path).activeInHierarchy; }
	/// <summary>
	/// The texture's name is how the tests read a button's state, such as "Purchased", "Equip",
	/// "Equipped" or "Beds on".
	/// </summary>
	static string Tex (string path) { return O(path).GetComponent<UITexture>().mainTexture.name; }
	internal static string Text (string path) { return O(path).GetComponent<UILabel>().text; }
	/// <summary>
	/// The default of -1 tells an unset key apart from a stored 0. For example,
	/// PLAYER_ACTIVE_WEAPON still reads -1 after a click on an unowned weapon's Equip button.
	/// </summary>
	internal static int P (string key) { return PlayerPrefs.GetInt(key, -1); }
	/// <summary>
	/// Builds a whole show line, newline included, so that Contains cannot match a longer label
	/// with the same start. For example, ("StoreMenu/Coins", "50") gives MainMenu/StoreMenu/Coins
	/// label "50" followed by a newline.
	/// </summary>
	static string Line (string path, string label) { return "MainMenu/" + path + " label \"" + label + "\"\n"; }

	internal static string RowsFile (Harness h) { return Path.Combine(h.data, "parse", "ZombieStats.json"); }

	internal static List<JsonElement> Rows (Harness h)
	{
		// A missing file counts as no rows, which is how the tests see a launch that uploaded
		// nothing.
		return File.Exists(RowsFile(h)) ? JsonDocument.Parse(File.ReadAllText(RowsFile(h))).RootElement.EnumerateArray().ToList() : new List<JsonElement>();
	}

	/// <summary>
	/// Single throws unless exactly one row carries this FBID.
	/// </summary>
	internal static JsonElement Row (Harness h, string fbid) { return Rows(h).Single(r => r.GetProperty("FBID").GetString() == fbid); }
	internal static int Int (JsonElement row, string key) { return row.GetProperty(key).GetInt32(); }

	// Puts a row on the Parse stand-in as another device or an earlier install left it: zeros but for the pairs given.
	internal static void AddRow (Harness h, string fbid, params object[] values)
	{
		// The rows already in the file are read back as dictionaries, so the new row is added to
		// them rather than replacing the file.
		var rows = Rows(h).Select(r => JsonSerializer.Deserialize<Dictionary<string, object>>(r.GetRawText())).ToList();
		// objectId and UDID both come from fbid. NAME is "Old" unless a pair overrides it.
		var row = new Dictionary<string, object> { { "objectId", "row" + fbid }, { "NAME", "Old" }, { "FBID", fbid }, { "UDID", fbid } };
		// Each stat column starts at 0, so the row always carries the full set of keys.
		foreach (string k in "HIGHSCORE COINS STEAMBED SPIKYBED CHAINSAWBED DUALCHAINSAWBED COFFINBED AK47 CROSSBOW SHOTGUN REVOLVER HEALTH KEY SPEEDMOVE CAGE ZOMBIEHEAD ADSFREE".Split(' '))
			row[k] = 0;
		// The pairs are written last, so they override the defaults. For example, ("COINS", 900)
		// leaves every other stat at 0.
		for (int i = 0; i < values.Length; i += 2)
			row[(string)values[i]] = values[i + 1];
		rows.Add(row);
		// A fresh data folder has no parse folder, so it is created before the write.
		Directory.CreateDirectory(Path.GetDirectoryName(RowsFile(h)));
		File.WriteAllText(RowsFile(h), JsonSerializer.Serialize(rows));
	}

	/// <summary>
	/// The launch keys the guest row it uploads or downloads by this identifier, stored in the FBID
	/// column.
	/// </summary>
	internal static readonly string Device = SystemInfo.deviceUniqueIdentifier;

	[Fact]
	public void LaunchShowsMainMenuAndFacebookPopupAndUploadsFirstRow ()
	{
		// Signed out and not yet sealed, the launch uploads exactly one row named Guest with the
		// prefs' coins and high score, and sets both Sealed and C_COLT to 1.
		using var h = Launch("C_COINS", 120, "C_HIGHSCORE", 33);
		string screen = h.Show();
		foreach (string b in new[] { "Play", "Store", "Inventory", "Stats", "Me", "Friends", "Achievements", "Missions", "Quit", "Facebook" })
			Assert.Contains("MainMenu/MainMenuWindow/" + b + "Btn texture", screen);
		Assert.Contains(Line("MainMenuWindow/FacebookPopup/Message", "Connect with Facebook"), screen);
		JsonElement row = Assert.Single(Rows(h));
		Assert.Equal(Device, row.GetProperty("FBID").GetString());
		Assert.Equal("Guest", row.GetProperty("NAME").GetString());
		Assert.Equal(120, Int(row, "COINS"));
		Assert.Equal(33, Int(row, "HIGHSCORE"));
		Assert.Equal(1, P("Sealed"));
		Assert.Equal(1, P("C_COLT"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void LaunchDownloadsTheDevicesRowOnceAndSkipsWhenSealedOrConnected ()
	{
		// A plain Harness is used here because the row has to exist before the launcher tap, and
		// LaunchAs taps at once.
		using (var h = new Harness())
		{
			AddRow(h, Device, "NAME", "Zed", "COINS", 900, "HIGHSCORE", 77, "SHOTGUN", 1, "KEY", 3);
			h.Do("tap 240 415", "frames 5");
			// The fields of the device's existing row are copied into the C_ prefs, Sealed becomes
			// 1, Posted stays 0, and the file still holds one row, so nothing was uploaded.
			Assert.Equal(("Zed", 900, 77, 1, 3), (PlayerPrefs.GetString("C_NAME"), P("C_COINS"), P("C_HIGHSCORE"), P("C_SHOTGUN"), P("C_KEY")));
			Assert.Equal((1, 0), (P("Sealed"), P("Posted")));
			Assert.Single(Rows(h));
		}
		// With Sealed and FB_ID_EXIST already set, the launch neither uploads a row nor shows the
		// Facebook popup.
		using (var h = Launch("Sealed", 1, "FB_ID_EXIST", 1))
		{
			Assert.Empty(Rows(h));
			Assert.False(Active("FacebookPopup"));
		}
	}

	[Fact]
	public void BackReturnsToTheMainMenu ()
	{
		using var h = Launch();
		h.Do("click StoreBtn", "click BackBtn");
		Assert.True(Active("MainMenuWindow"));
		Assert.False(Active("StoreMenu"));
		Assert.True(Active("StartCutScene") && Active("CutsceneMainMenu"));
		Assert.Contains("MainMenu/MainMenuWindow/StoreBtn texture", h.Show());
	}

	[Theory]
	[InlineData("tap 240 415", "frames 3", "click QuitBtn")]
	[InlineData("frames 1", "tap 240 345")]
	[InlineData("tap 240 415", "frames 3", "key Escape")]
	public void QuitEndsTheGame (params string[] steps)
	{
		// The three cases are the menu's QuitBtn, a tap at 240 345 on the launcher one frame in,
		// and Escape on the menu.
		using var h = new Harness();
		h.Do(steps);
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void MissionsTickTheTenDailyChallengesInOrder ()
	{
		using var h = Launch();
		// The finally block replaces the static DailyChallenges, so the flags set here do not
		// carry into later tests.
		try
		{
			h.Do("click MissionsBtn");
			Assert.All(Enumerable.Range(1, 10), i => Assert.False(Active("Challenge" + i + "/Tick")));
			DailyChallenges d = DailyChallenges.playerDailyChallenges;
			d.bChallenge1 = d.bChallenge4 = d.bChallenge7 = d.bChallenge8 = d.bChallenge10 = true;
			// The panel is closed and opened again, so its ticks are read after the flags changed.
			h.Do("click BackBtn", "click MissionsBtn");
			string screen = h.Show();
			foreach (int i in Enumerable.Range(1, 10))
				Assert.Equal(new[] { 1, 4, 7, 8, 10 }.Contains(i), screen.Contains("Grid/Challenge" + i + "/Tick texture Tick"));
			Assert.False(Active("MainMenuWindow"));
		}
		finally { DailyChallenges.playerDailyChallenges = new DailyChallenges(); }
	}

	[Fact]
	public void StoreOpensWithCoinsAndConsumesPendingPurchases ()
	{
		using var h = Launch("C_COINS", 50);
		h.Do("click StoreBtn");
		string screen = h.Show();
		Assert.Contains(Line("StoreMenu/Coins", "50"), screen);
		Assert.Contains("MainMenu/StoreMenu/BedsPanel/SteamBed texture SteamBed", screen);
		Assert.DoesNotContain("MainMenuWindow", screen);
		Assert.Empty(EngineHost.Errors);
		const string sku = "com.cytatix.zombiesatemydoctor.keys25";
		// A pending purchase is queued before the store opens again. Because the later inventory
		// query reports nothing owned, the store's opening must have consumed it.
		GoogleIAB.AddTestPurchase(sku);
		h.Do("click BackBtn", "click StoreBtn");
		var owned = new List<string>();
		System.Action<List<GooglePurchase>, List<GoogleSkuInfo>> seen = (p, s) => owned.AddRange(p.Select(x => x.productId));
		// The handler is removed right after the query, so it records only what that query raises.
		GoogleIABManager.queryInventorySucceededEvent += seen;
		GoogleIAB.queryInventory(new[] { sku });
		GoogleIABManager.queryInventorySucceededEvent -= seen;
		GoogleIAB.consumeProduct(sku);
		Assert.Empty(owned);
		// The consumed purchase leaves the coin balance at 50.
		Assert.Equal(50, P("C_COINS"));
	}

	[Fact]
	public void StoreTabsShowOnePanelEach ()
	{
		using var h = Launch();
		// The key count is set after the launch but before the store opens, and the Powerups panel
		// shows 4, so the count is read when the store opens.
		PlayerPrefs.SetInt("C_KEY", 4);
		string[] tabs = { "Beds", "Weapons", "Powerups", "InnerStore" };
		h.Do("click StoreBtn");
		// The tabs are visited starting away from Beds, so each click changes the panel. After
		// each click, only that tab's panel is active and only its texture ends in " on".
		foreach (string tab in new[] { "Weapons", "Powerups", "InnerStore", "Beds" })
		{
			h.Do("click " + tab + "Tab");
			foreach (string t in tabs)
			{
				Assert.Equal(t == tab, Active("StoreMenu/" + t + "Panel"));
				Assert.Equal(t + (t == tab ? " on" : " off"), Tex("StoreMenu/" + t + "Tab"));
			}
			if (tab == "Powerups")
				Assert.Contains(Line("StoreMenu/PowerupsPanel/Key/Quantity", "4"), h.Show());
		}
	}

	[Theory]
	[InlineData("BedsTab", "SteamBed", 1500, "C_STEAMBED", 1)]
	[InlineData("WeaponsTab", "AK47", 2000, "C_AK47", 0)]
	public void BuyingABedOrWeaponSpendsItsPriceOnce (string tab, string item, int price, string key, int sealedAfter)
	{
		using var h = Launch("C_COINS", price);
		h.Do("click StoreBtn", "click " + tab, "click " + item, "frames 1");
		// Starting with exactly the price leaves 0 coins and the item owned. Sealed, which the
		// launch's upload set to 1, stays 1 after a bed but reads 0 after a weapon.
		Assert.Equal((0, 1, sealedAfter), (P("C_COINS"), P(key), P("Sealed")));
		Assert.Equal("Purchased", Tex(item));
		Assert.Contains(Line("StoreMenu/Coins", "0"), h.Show());
		// After the purchase the item cannot be clicked, so its price cannot be spent a second
		// time.
		Assert.Contains("nothing to click", h.Do("click " + item));
		Assert.Equal(0, P("C_COINS"));
	}

	[Fact]
	public void BuyingPowerUpsStacksThem ()
	{
		using var h = Launch("C_COINS", 250, "C_HEALTH", 1);
		h.Do("click StoreBtn", "click PowerupsTab", "click Health", "click Health", "frames 1");
		// Each Health costs 100: 250 - 2 × 100 = 50 coins, and 1 owned + 2 bought = 3.
		Assert.Equal((50, 3, 0), (P("C_COINS"), P("C_HEALTH"), P("Sealed")));
		string screen = h.Show();
		Assert.Contains(Line("StoreMenu/PowerupsPanel/Health/Quantity", "3"), screen);
		Assert.Contains(Line("StoreMenu/Coins", "50"), screen);
	}

	[Theory]
	[InlineData("BedsTab", "SteamBed", 1499, "C_STEAMBED")]
	[InlineData("WeaponsTab", "Revolver", 4999, "C_REVOLVER")]
	[InlineData("PowerupsTab", "Cage", 249, "C_CAGE")]
	public void NotEnoughCoinsShowsTheMessageForTwoSeconds (string tab, string item, int coins, string key)
	{
		// Each balance is one coin short of the item's price. The message is still shown after 20
		// frames and is gone after 110.
		using var h = Launch("C_COINS", coins);
		h.Do("click StoreBtn", "click " + tab, "click " + item, "frames 20");
		string message = Line("MessageBox/ItemDescription", "Oops! Do not have enough coins.");
		Assert.Contains(message, h.Show());
		// Max with 0 because P reads an unset key as -1.
		Assert.Equal((coins, 0), (P("C_COINS"), System.Math.Max(P(key), 0)));
		h.Do("frames 90");
		Assert.DoesNotContain(message, h.Show());
	}

	[Fact]
	public void AlreadyBoughtItemsCannotBeBoughtAgain ()
	{
		using var h = Launch("C_COINS", 9000, "C_SPIKYBED", 1, "C_SHOTGUN", 1);
		h.Do("click StoreBtn", "frames 1");
		Assert.Equal("Purchased", Tex("SpikyBed"));
		Assert.Contains("nothing to click", h.Do("click SpikyBed"));
		h.Do("click WeaponsTab", "frames 1");
		Assert.Equal("Purchased", Tex("Shotgun"));
		Assert.Contains("nothing to click", h.Do("click Shotgun"));
		// This is set after the store drew the beds, so CoffinBed's button is still live and the
		// click reaches the "already purchased" check, which spends nothing.
		PlayerPrefs.SetInt("C_COFFINBED", 1);
		h.Do("click BedsTab", "click CoffinBed", "frames 5");
		Assert.Contains(Line("MessageBox/ItemDescription", "Already Purchased."), h.Show());
		Assert.Equal("Purchased", Tex("CoffinBed"));
		Assert.Equal(9000, P("C_COINS"));
	}

	[Fact]
	public void InventoryEquipsAnOwnedBedOnly ()
	{
		using var h = Launch("C_SPIKYBED", 1);
		h.Do("click InventoryBtn", "click SpikyBed/EquipBtn");
		Assert.Equal(2, P("PLAYER_ACTIVE_BED"));
		// Reading the file shows that the choice was saved to disk and is not only held in memory.
		Assert.Contains("\"PLAYER_ACTIVE_BED\":2", File.ReadAllText(Path.Combine(h.data, "PlayerPrefs.json")));
		string screen = h.Show();
		Assert.Contains("InventoryMenu/BedsList/SpikyBed/EquipBtn texture Equipped", screen);
		// The trailing newline keeps "Equip" from also matching "Equipped".
		Assert.Contains("InventoryMenu/BedsList/SteamBed/EquipBtn texture Equip\n", screen);
		// CoffinBed is not owned, so its Equip button leaves the active bed at 2.
		h.Do("click CoffinBed/EquipBtn");
		Assert.Equal(2, P("PLAYER_ACTIVE_BED"));
		Assert.Equal("Equip", Tex("CoffinBed/EquipBtn"));
	}

	[Fact]
	public void InventoryTabsAndWeapons ()
	{
		using var h = Launch("C_AK47", 1);
		// StatsBtn opens the same InventoryMenu as InventoryBtn, as the paths checked below show.
		h.Do("click StatsBtn", "click WeaponsTab");
		Assert.True(Active("WeaponsList"));
		Assert.False(Active("BedsList"));
		Assert.Equal(("Weapons on", "Beds off"), (Tex("InventoryMenu/WeaponsTab"), Tex("InventoryMenu/BedsTab")));
		// Equipping an unowned weapon leaves the key unset. The owned AK47 sets it to 1, and Colt
		// loses its Equipped texture.
		h.Do("click Crossbow/EquipBtn");
		Assert.Equal(-1, P("PLAYER_ACTIVE_WEAPON"));
		h.Do("click AK47/EquipBtn");
		Assert.Equal(1, P("PLAYER_ACTIVE_WEAPON"));
		Assert.Equal(("Equipped", "Equip"), (Tex("AK47/EquipBtn"), Tex("Colt/EquipBtn")));
		h.Do("click BedsTab");
		Assert.True(Active("BedsList") && !Active("WeaponsList"));
	}

	[Fact]
	public void ProfileShowsNameScoreAndCoins ()
	{
		using var h = Launch("C_NAME", "Bob", "C_HIGHSCORE", 42, "C_COINS", 10);
		h.Do("click MeBtn");
		string screen = h.Show();
		Assert.Contains(Line("ProfileWindow/ProfileName", "Bob"), screen);
		Assert.Contains(Line("ProfileWindow/ProfileScore", "Score    42"), screen);
		Assert.Contains(Line("ProfileWindow/Coins", "10"), screen);
	}

	[Theory]
	[InlineData(26, 510, 0, false)]
	[InlineData(25, 10, 25, true)]
	public void RedeemingZombieHeadsNeedsMoreThan25 (int heads, int coins, int headsAfter, bool refused)
	{
		// With 26 heads the redeem gives 500 coins (10 + 500 = 510), sets the heads to 0, and
		// leaves Sealed and Posted at 0. With 25 heads the popup refuses and nothing changes.
		using var h = Launch("C_ZOMBIEHEAD", heads, "C_COINS", 10);
		h.Do("click MeBtn", "click RedeemBtn", "frames 1");
		Assert.Equal((coins, headsAfter), (P("C_COINS"), P("C_ZOMBIEHEAD")));
		Assert.Equal(refused, Active("RedeemPopup"));
		Assert.Contains(Line("ProfileWindow/Coins", coins.ToString()), h.Show());
		if (!refused)
			Assert.Equal((0, 0), (P("Sealed"), P("Posted")));
		h.Do("click CloseBtn");
		Assert.False(Active("RedeemPopup"));
	}

	// Friends opens the profile window once Facebook is connected, and nothing before.
	[Theory]
	[InlineData("1234,Ann", "FBProfileWindow")]
	[InlineData(null, null)]
	public void FriendsSlidesInTheProfileWindowAfterAFacebookConnect (string fbUser, string window)
	{
		// "1234,Ann" in GAME_FB_USER lets the Facebook click connect. With null the world stays
		// signed out, so Friends does nothing.
		using var h = LaunchAs(fbUser, null);
		h.Do("click FacebookBtn", "frames 5", "click FriendsBtn", "frames 2");
		if (window == null)
		{
			Assert.Contains("MainMenu/MainMenuWindow/FriendsBtn", h.Show());
			Assert.False(Active("FriendsMenu") || Active("FBProfileWindow"));
			return;
		}
		// Two frames after the click the window's local x is still positive, so it is sliding in
		// and is not yet in place.
		float x = O(window).transform.localPosition.x;
		Assert.InRange(x, 1f, 999f);
		h.Do("frames 5");
		string screen = h.Show();
		Assert.Contains("MainMenu/" + window + "/Title label", screen);
		Assert.DoesNotContain("MainMenuWindow", screen);
		// Fifteen frames after Back, the window is gone and the main menu's Friends button shows
		// again.
		h.Do("click FriendsBackBtn", "frames 15");
		screen = h.Show();
		Assert.DoesNotContain("MainMenu/" + window + "/Title", screen);
		Assert.Contains("MainMenu/MainMenuWindow/FriendsBtn", screen);
	}

	[Fact]
	public void AchievementsListUnlocksWhatWasEarned ()
	{
		using var h = Launch("Player_Ach1", 1, "Player_Ach5", 1, "Player_Ach10", 1);
		h.Do("click AchievementsBtn");
		string screen = h.Show();
		foreach (string name in Achievements.AchievmentStrings)
		{
			bool earned = name == "Lets Roll" || name == "Creep Show" || name == "First Kill";
			// Only the three names the test counts as earned may lack the Locked texture. Every
			// other name in AchievmentStrings must show it.
			Assert.Equal(!earned, screen.Contains("Grid/" + name + "/Locked texture Locked"));
		}
		Assert.Contains(Line("AchievementsMenu/Grid/Rookie", "Rookie"), screen);
	}
}

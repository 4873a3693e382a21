/*
 * Drives the game through a Harness with text commands (clicks, taps, frame counts), then checks
 * player prefs, on-screen text and the JSON rows kept for the cloud save. The tests cover Facebook
 * connect, merging with an existing row, a purchase kept across a relaunch and posted on death, a
 * new row on death, and a master-server ping. LaunchAs, P, Text, Row, Rows, Int and O come from
 * MenuTests through the static using, and most tests start from LaunchAs with key and value pairs
 * to preset.
 */
using System.IO;
using System.Text.Json;
using System.Threading;
using UnityEngine;
using Xunit;
using static MenuTests;

// Facebook connect and cloud save against the Parse stand-in's rows.
public class CloudTests
{
	// Plays from the main menu until the cart dies on the track and the game-over menu is up.
	static void PlayToDeath (Harness h)
	{
		h.Do("click PlayBtn");
		// Checks every 15 frames and gives up after 40 checks, 600 frames in all, leaving the
		// assert below to fail if the menu never appeared.
		for (int i = 0; i < 40 && GameObject.Find("GameOverMenuRoot") == null; i++)
			h.Do("frames 15");
		h.Do("frames 3");
		Assert.NotNull(GameObject.Find("GameOverMenuRoot"));
	}

	[Fact]
	public void FacebookConnectGivesANewPlayer3000CoinsAndTheirName ()
	{
		using var h = LaunchAs("1234,Ann", null, "C_COINS", 100);
		h.Do("click FacebookBtn", "frames 5");
		// The starting 100 coins plus the 3000 granted on connect give 3100, and the Facebook id
		// and name are copied into the local prefs.
		Assert.Equal((3100, 1, "1234", "Ann"), (P("C_COINS"), P("FB_ID_EXIST"), PlayerPrefs.GetString("C_UNIQUEID"), PlayerPrefs.GetString("C_NAME")));
		Assert.Equal("Ann", Text("ProfileName"));
		string screen = h.Show();
		Assert.Equal("3100", Text("ProfileWindow/Coins"));
		Assert.DoesNotContain("FacebookPopup", screen);
		Assert.DoesNotContain("Loading", screen);
		JsonElement row = Assert.Single(Rows(h));
		Assert.Equal(("1234", "Ann"), (row.GetProperty("FBID").GetString(), row.GetProperty("NAME").GetString()));
	}

	[Fact]
	public void FacebookConnectMergesTheExistingRowsCoinsAndPurchases ()
	{
		using var h = new Harness("1234,Ann");
		AddRow(h, "1234", "COINS", 1000, "HIGHSCORE", 50, "SPIKYBED", 1, "HEALTH", 2);
		foreach (var (k, v) in new[] { ("C_COINS", 200), ("C_HIGHSCORE", 80), ("C_STEAMBED", 1), ("C_HEALTH", 3) })
			PlayerPrefs.SetInt(k, v);
		h.Do("tap 240 415", "frames 5", "click FacebookBtn", "frames 5");
		// Local and row values combine: coins 200 + 1000 = 1200, health 3 + 2 = 5, and high score
		// takes the larger, 80 over 50.
		Assert.Equal((1200, 80, 5), (P("C_COINS"), P("C_HIGHSCORE"), P("C_HEALTH")));
		JsonElement merged = Row(h, "1234"), device = Row(h, Device);
		Assert.Equal((1200, 80, 1, 1, 5), (Int(merged, "COINS"), Int(merged, "HIGHSCORE"), Int(merged, "STEAMBED"), Int(merged, "SPIKYBED"), Int(merged, "HEALTH")));
		// The device's own row is left with zeroed coins, steam bed and health once they have
		// moved into the Facebook row.
		Assert.Equal((0, 0, 0), (Int(device, "COINS"), Int(device, "STEAMBED"), Int(device, "HEALTH")));
		Assert.Equal("Score    80", Text("ProfileScore"));
		Assert.Equal((0, 0), (P("Sealed"), P("Posted")));
		Assert.Equal(1, P("C_STEAMBED"));
	}

	[Theory]
	[InlineData(null, 0)]
	[InlineData("1234,Ann", 1)]
	public void FacebookConnectCancelledOrAlreadyConnectedChangesNothing (string fbUser, int connected)
	{
		using var h = LaunchAs(fbUser, null, "C_COINS", 100, "FB_ID_EXIST", connected);
		// The rows file is read before the click and compared afterwards, proving connect wrote
		// nothing.
		string rows = File.ReadAllText(RowsFile(h));
		h.Do("click FacebookBtn", "frames 5");
		Assert.Equal((100, connected), (P("C_COINS"), P("FB_ID_EXIST")));
		Assert.False(PlayerPrefs.HasKey("C_UNIQUEID"));
		Assert.Equal(rows, File.ReadAllText(RowsFile(h)));
		Assert.NotNull(Commands.Find("FacebookBtn"));
	}

	[Fact]
	public void APurchaseIsKeptAtTheNextLaunchAndTheNextDeathPostsIt ()
	{
		using var h = LaunchAs(null, null, "C_COINS", 300);
		h.Do("click StoreBtn", "click PowerupsTab", "click Health", "click BackBtn");
		Assert.Equal((0, 0), (P("Sealed"), P("Posted")));
		h.Relaunch();
		h.Do("tap 240 415", "frames 5");
		// The Health purchase took 300 down to 200 and survived the relaunch, but the row still
		// shows 0 health until a death posts it.
		Assert.Equal((200, 1), (P("C_COINS"), P("C_HEALTH")));
		Assert.Equal(0, Int(Assert.Single(Rows(h)), "HEALTH"));
		PlayToDeath(h);
		JsonElement row = Assert.Single(Rows(h));
		// After the death, the single row holds the same coins, health and high score as the local
		// prefs.
		Assert.Equal((P("C_COINS"), 1, P("C_HIGHSCORE")), (Int(row, "COINS"), Int(row, "HEALTH"), Int(row, "HIGHSCORE")));
		Assert.True(Int(row, "HIGHSCORE") > 0);
		Assert.Equal(1, P("Posted"));
	}

	[Fact]
	public void DeathPostsANewRowWhenNoneMatches ()
	{
		using var h = LaunchAs(null, null, "Sealed", 1, "C_UNIQUEID", "999", "C_NAME", "Cy", "C_COINS", 300);
		Assert.Empty(Rows(h));
		PlayToDeath(h);
		JsonElement row = Row(h, "999");
		Assert.Equal(("Cy", P("C_COINS")), (row.GetProperty("NAME").GetString(), Int(row, "COINS")));
		Assert.Equal((1, 1, 1), (Rows(h).Count, P("Sealed"), P("Posted")));
	}

	[Theory]
	[InlineData("10.0.0.113=127.0.0.1", true)]
	[InlineData("10.0.0.114=127.0.0.1", false)]
	[InlineData(null, false)]
	public void MasterServerPingPostsOnlyWhenTheAddressAnswers (string pingMap, bool answers)
	{
		using var h = LaunchAs(null, pingMap);
		PlayerPrefs.SetInt("C_COINS", 777);
		ServerConnector.CheckForMasterServer(O("Managers").GetComponent<Post2Server>());
		// Polls for at most 140 frames until the device row shows 777, sleeping 10 ms per frame
		// when the ping map makes the address answer and 1 ms otherwise; with no answer, the row's
		// coins should stay 0.
		for (int i = 0; i < 140 && Int(Row(h, Device), "COINS") != 777; i++)
		{
			h.Do("frames 1");
			Thread.Sleep(answers ? 10 : 1);
		}
		Assert.Equal(answers ? 777 : 0, Int(Row(h, Device), "COINS"));
	}
}

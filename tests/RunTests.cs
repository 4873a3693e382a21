/*
 * Plays runs of sd2 frame by frame through the harness, then checks the cart, its motor and
 * health, the HUD and game-over text, the static GameScore counters, PlayerPrefs and files in the
 * data folder. Play opens the menu, stores int prefs and starts a run, returning the cart. Ride
 * then steers with arrow keys toward a target, or around lanes the next cell lacks, until a
 * condition holds. Ahead picks targets from the cart's cells, Die waits for death, and Shoot taps
 * an object where show reports it. Lanes are -1, 0 and 1, and the tests expect the cart's x to
 * equal its lane.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// A run through Play's sd2: the cart and its track, lanes, death and the game-over menu, pause, coins,
// power-ups, sounds and the screenshot.
public class RunTests
{
	// Opens sd2 from the launcher, sets the saved game's prefs, clicks Play. A safe cart takes no damage, so
	// that long rides do not end on an obstacle.
	public static CharacterScript2 Play (Harness h, bool safe = false, params (string key, int value)[] prefs)
	{
		// The prefs are written after the menu loads but before Play is clicked, so the run reads
		// them as it starts.
		h.Do("tap 240 415", "frames 2");
		foreach (var p in prefs)
			PlayerPrefs.SetInt(p.key, p.value);
		h.Do("click PlayBtn", "frames 1");
		CharacterScript2 cart = GameObject.Find("Cart").GetComponent<CharacterScript2>();
		cart.healthRef.invincible = safe;
		return cart;
	}

	/// <summary>
	/// A negative lane checks the left waypoints, a positive lane the right and zero the middle. A
	/// null array means the cell lacks that lane.
	/// </summary>
	static bool Has (cCell c, int lane) { return (lane < 0 ? c.fixedWaypointsL : lane > 0 ? c.fixedWaypointsR : c.fixedWaypoints) != null; }

	// Rides up to max frames until done, steering with the arrow keys toward the target's lane, or late in a
	// cell off a lane the next cell lacks.
	public static bool Ride (Harness h, CharacterScript2 cart, int max, Func<bool> done = null, Func<GameObject> target = null)
	{
		// Each pass either presses one key or advances one frame.
		for (int i = 0; i < max; i++)
		{
			if (done != null && done())
				return true;
			Motor m = cart.motor;
			GameObject t = target == null ? null : target();
			// The target's x is rounded and clamped to a lane: x 0.6 gives lane 1, and x -3 gives
			// lane -1. With no target the cart keeps its lane.
			int lane = m.nDirIdx, want = t ? Math.Clamp((int)Math.Round(t.transform.position.x), -1, 1) : lane;
			// Once the cart is more than 3 units into the current cell and the next cell lacks the
			// wanted lane, it picks the first lane the next cell has, in the order current,
			// middle, left, right. First throws if the next cell has none of them.
			if (m.nextPlatform != null && !Has(m.nextPlatform, want) && m.fCDistance > m.curPlatform.fMagDistance + 3f)
				want = new[] { lane, 0, -1, 1 }.First(l => Has(m.nextPlatform, l));
			int step = Math.Sign(want - lane);
			// A key is pressed only when the cart is not already moving sideways and the current
			// cell has the neighbouring lane, so a move of two lanes takes two presses on separate
			// passes.
			h.Do(!m.bHoriz && step != 0 && Has(m.curPlatform, lane + step) ? (step < 0 ? "key LeftArrow" : "key RightArrow") : "frames 1");
		}
		// The condition is tested once more after the last step, so a condition met on the final
		// frame still counts.
		return done != null && done();
	}

	// The first object ahead of the cart that pick finds on a cell.
	public static GameObject Ahead (CharacterScript2 cart, Func<cCell, GameObject> pick)
	{
		// Cells are searched in aCells order. Unity's bool test skips null and destroyed objects,
		// and only objects with z ahead of the cart's count.
		return cart.aCells.Select(pick).FirstOrDefault(g => g && g.transform.position.z > cart.transform.position.z);
	}

	public static bool Die (Harness h, CharacterScript2 cart)
	{
		// Waits at most 600 frames and returns false if the cart is still alive after them.
		for (int i = 0; i < 600 && !cart.healthRef.dead; i++)
			h.Do("frames 1");
		return cart.healthRef.dead;
	}

	// Taps where show sees the named object first; returns that tap.
	public static string Shoot (Harness h, string name)
	{
		// The prefix "seen " + name + " at " is name.Length + 9 characters long, so what remains
		// is the screen point. For example, "seen Zombie(Clone) at 200 300" gives "tap 200 300".
		// If show has no such line, the Substring call throws.
		string tap = "tap " + Line(h.Show(), "seen " + name + " at ").Substring(name.Length + 9);
		h.Do(tap);
		return tap;
	}

	static string Line (string show, string start) { return show.Split('\n').FirstOrDefault(l => l.StartsWith(start)); }

	[Fact]
	public void PlayStartsARunThatRidesOnAcrossCells ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h);
		string s = h.Show();
		Assert.Contains("HUD/Health label \"100\"", s);
		Assert.Contains("cart lane 0 distance", s);
		Assert.Null(Commands.Find("PlayBtn"));
		cCell first = cart.motor.curPlatform;
		h.Do("frames 120");
		s = h.Show();
		// "cart lane 0 distance 12.3" split on spaces puts the distance at index 4. It is parsed
		// with the invariant culture so the decimal point reads the same everywhere.
		float d = float.Parse(Line(s, "cart lane").Split(' ')[4], CultureInfo.InvariantCulture);
		Assert.InRange(d, 10f, 20f);
		Assert.True(cart.motor.curPlatform.fMagDistance >= first.fMagDistance + 10f);
		// The HUD score must be the distance's integer part or one below it.
		Assert.InRange(int.Parse(Line(s, "HUD/Score").Split('"')[1]), (int)d - 1, (int)d);
	}

	[Fact]
	public void SpeedRampsUpAfter16SecondsOneStepEach8Seconds ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true);
		// The frame counts add up: after 470 frames the speed is 4, after 500 it is 4.8, after 710
		// it is still 4.8, and after 740 it is 5.6, one step of 0.8 each time.
		foreach (var (frames, speed) in new[] { (470, 4f), (30, 4.8f), (210, 4.8f), (30, 5.6f) })
		{
			Ride(h, cart, frames);
			Assert.Equal(speed, cart.motor.SpeedFwdTmp, 3);
		}
	}

	[Fact]
	public void UphillSlowsTheCartAndDownhillSpeedsItUp ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true);
		int up = 0, down = 0;
		float before = 0f;
		Motor was = null;
		cCell cell = null;
		Ride(h, cart, 2400, () =>
		{
			Motor m = cart.motor;
			// Motors other than CharacterMovement count as orientation 1, which this check never
			// tests. Frames are compared only with the same motor and cell, and only when the
			// speed was not already at its down or up limit.
			int o = m is CharacterMovement ? m.curPlatform.cellTypeInfo["CellOrientation"] : 1;
			if (m == was && m.curPlatform == cell && (o == 0 && before > m.SpeedFwdLimitDown + 0.01f || o == 2 && before < m.SpeedFwdLimitUp - 0.01f))
			{
				// On orientation 0 the speed must fall and the up counter grows; on orientation 2
				// it must rise and the down counter grows.
				Assert.Equal(o == 0, m.SpeedFwd < before);
				(o == 0 ? ref up : ref down)++;
			}
			(before, was, cell) = (m.SpeedFwd, m, m.curPlatform);
			return up > 20 && down > 20;
		});
		Assert.True(up > 20 && down > 20);
	}

	[Fact]
	public void DoorsOpenAsTheBedPassesAndCloseBehindIt ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true);
		// The first door cell still ahead of the cart. None of its animations may have played
		// before the cart reaches it.
		cCell door = cart.aCells.First(c => c.Door && c.fMagDistance > cart.motor.fCDistance);
		Animation[] doors = door.obj.GetComponentsInChildren<Animation>();
		Assert.All(doors, a => Assert.Empty(a.played));
		Assert.True(Ride(h, cart, 600, () => cart.motor.fCDistance > door.fMagDistance + 7f));
		string[] names = { "GreenRotate", "GreenSlide", "PinkSlide" };
		for (int i = 0; i < 3; i++)
		{
			// The three door animations, in child order, must play their Open clip first and their
			// Close clip last.
			Assert.Equal(names[i] + "Open", doors[i].played.First());
			Assert.Equal(names[i] + "Close", doors[i].played.Last());
		}
	}

	[Fact]
	public void APhaseAdvancesOnceTheCartPassesItsThreshold ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true);
		// The first phase's threshold is lowered to 45, so the phase changes within 900 frames. It
		// must change between 45 and 65 units, with the speed set to 5 × (fTimerCount + 1).
		cart.aPhases[0].nDistanceThreshold = 45;
		Assert.True(Ride(h, cart, 900, () => cart.nCurPhase > 0));
		Assert.Equal(1, cart.nCurPhase);
		Assert.InRange(cart.motor.fCDistance, 45f, 65f);
		Assert.Equal(5f * (CharacterMovement.fTimerCount + 1f), cart.motor.SpeedFwdTmp, 3);
		Assert.Equal(0, CreepPhase.creepCount);
	}

	[Fact]
	public void ArrowKeysTiltAndSwipeEachMoveOneLane ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true);
		// Each move builds on the last: Left goes to -1, Right back to 0, a 0.5 tilt to 1, a level
		// tilt keeps 1, and each swipe of -100 moves one lane left, to 0 and then -1.
		foreach (var (move, lane) in new[] { ("key LeftArrow", -1), ("key RightArrow", 0), ("tilt 0.5 0 0", 1), ("tilt 0 0 0", 1), ("swipe -100", 0), ("swipe -100", -1) })
		{
			h.Do(move, "frames 20");
			Assert.Contains("cart lane " + lane + " ", h.Show());
			Assert.Equal(lane, cart.transform.position.x, 2);
		}
	}

	// At the cell's edge, a held tilt and a short swipe: no move.
	[Theory]
	[InlineData("key LeftArrow", "key LeftArrow", -1)]
	[InlineData("tilt 0.5 0 0", "frames 30", 1)]
	[InlineData("frames 1", "swipe -40", 0)]
	public void NoLaneChangeBeyondTheEdgeOnAHeldTiltOrAShortSwipe (string first, string then, int lane)
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true);
		// The cases: a second Left at lane -1 stays at -1, a tilt held for 30 more frames moves
		// only once, and a swipe of -40 is too short to move.
		h.Do(first, "frames 20", then, "frames 20");
		Assert.Contains("cart lane " + lane + " ", h.Show());
		Assert.Equal(lane, cart.transform.position.x, 2);
	}

	[Theory]
	[InlineData("key LeftArrow")]
	[InlineData("key RightArrow")]
	[InlineData("tilt -0.5 0 0")]
	[InlineData("tilt 0.5 0 0")]
	[InlineData("swipe -100")]
	[InlineData("swipe 100")]
	public void NoLaneChangeIntoALaneTheCellLacks (string move)
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true);
		Motor m = cart.motor;
		// Rides until the cart is in the middle lane, not moving sideways, within 2 units of the
		// start of a cell that has only the middle lane.
		Assert.True(Ride(h, cart, 1200, () => m.nDirIdx == 0 && !m.bHoriz && !Has(m.curPlatform, -1) && !Has(m.curPlatform, 1) && m.fCDistance < m.curPlatform.fMagDistance + 2f));
		h.Do(move, "frames 20");
		Assert.Contains("cart lane 0 ", h.Show());
		Assert.Equal(0f, cart.transform.position.x, 2);
	}

	[Fact]
	public void AnObstacleKillsAndTheGameOverMenuSavesAndPostsTheRun ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, false, ("C_COINS", 100));
		h.Do("frames 60");
		// Taps the zombie that show reports 60 frames in, then waits for the unprotected cart to
		// die.
		Shoot(h, "Zombie(Clone)");
		Assert.True(Die(h, cart));
		cart.healthRef.OnDamage(0);		// a second obstacle the dead cart stands in: no second death
		Assert.True(cart.healthRef.__orignalSpeed > 1f);	// what a continue resumes at
		h.Do("frames 2");
		string s = h.Show();
		foreach (string shown in new[] { "Buttons/PlayAgainBtn", "Buttons/MainMenuBtn", "ContinueDialog/ContinueKeyBtn", "health 0 dead" })
			Assert.Contains(shown, s);
		// The saved high score must equal distance × multiplier. The saved coins, checked both in
		// PlayerPrefs and in the row file's JSON text, are what the test expects from the seeded
		// 100 and the coins collected.
		int score = GameScore.distanceTravelled * GameScore.Multiplier, coins = 101 + GameScore.coinsCollected;
		Assert.True(score > 0);
		Assert.Equal(score, PlayerPrefs.GetInt("C_HIGHSCORE"));
		Assert.Equal(coins, PlayerPrefs.GetInt("C_COINS"));
		string rows = File.ReadAllText(Path.Combine(h.data, "parse", "ZombieStats.json"));
		Assert.Contains("\"HIGHSCORE\": " + score + ",", rows);
		Assert.Contains("\"COINS\": " + coins + ",", rows);
	}

	// Obstacles go in any lane a cell has, the last of its lanes (the right) too.
	[Fact]
	public void ObstaclesStandInEveryLaneACellHas ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true);
		// An obstacle at x above 0.5 stands in the right lane.
		Assert.True(Ride(h, cart, 3000, () => cart.aCells.Any(c => c.ObstaclesOnIndividualCell.Any(o => o && o.transform.position.x > 0.5f))));
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(1000000, true)]
	public void OnlyAHigherScoreReplacesTheHighScore (int saved, bool kept)
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, false, ("C_HIGHSCORE", saved));
		Assert.True(Die(h, cart));
		// A saved score of 0 is replaced by the run's score, while 1000000 is higher and is kept.
		Assert.Equal(kept ? saved : GameScore.score, PlayerPrefs.GetInt("C_HIGHSCORE"));
	}

	[Fact]
	public void DeathWritesAScreenshotOfTheScreen ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h);
		Assert.True(Die(h, cart));
		h.Do("frames 1");
		byte[] png = File.ReadAllBytes(Path.Combine(h.data, "Dead.png"));
		// The file's first eight bytes must be the fixed PNG signature.
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take(8));
		// Under the PNG layout, bytes 16–19 and 20–23 hold the big-endian width and height, which
		// must be 480 and 800.
		Assert.Equal(480, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
		Assert.Equal(800, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
	}

	[Fact]
	public void AContinueKeyBringsTheRunBackAfterTheCountdownAndIsSpent ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, false, ("C_KEY", 2));
		Assert.True(Die(h, cart));
		h.Do("click ContinueKeyBtn");
		// The countdown starts at 6. The cart is still dead 170 frames later, and 12 frames after
		// that the run resumes with full health and one key spent.
		Assert.Contains("CountdownTimer/Count label \"6\"", h.Show());
		h.Do("frames 170");
		Assert.True(cart.healthRef.dead);
		h.Do("frames 12");
		string s = h.Show();
		Assert.DoesNotContain("GameOverMenuRoot", s);
		Assert.Contains("HUD/Health label \"100\"", s);
		Assert.Equal(1, PlayerPrefs.GetInt("C_KEY"));
		float d = cart.motor.fCDistance;
		h.Do("frames 30");
		Assert.True(cart.motor.fCDistance > d + 1f);
		Assert.True(Die(h, cart));
		h.Do("frames 95");
		// After the second death, the continue dialog is gone 95 frames later without a click.
		Assert.DoesNotContain("ContinueKeyBtn", h.Show());
	}

	// Dead at the wall where its lane ends, a continued cart steps to a lane the track has and rides on its cells.
	[Fact]
	public void AContinueAtALaneEndRidesOnInALaneTheTrackHas ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, false, ("C_KEY", 2));
		// The cart starts in the left lane and dies at the wall where that lane ends, so the next
		// cell lacks lane -1.
		h.Do("key LeftArrow");
		Assert.True(Die(h, cart));
		Motor m = cart.motor;
		Assert.False(Has(m.nextPlatform, -1));
		h.Do("click ContinueKeyBtn", "frames 182");
		float d = m.fCDistance, z = cart.transform.position.z;
		h.Do("frames 45");
		Assert.False(cart.healthRef.dead);
		Assert.True(Has(m.curPlatform, m.nDirIdx));
		Assert.Equal(m.nDirIdx, cart.transform.position.x, 2);
		float dz = cart.transform.position.z - z;
		Assert.InRange(dz, 5f, 9f);
		// Over 45 frames, z grows by 5 to 9 units and fCDistance grows by the same amount within
		// 0.5, so the cart rides on the track's cells and does not drift.
		Assert.InRange(m.fCDistance - d - dz, -0.5f, 0.5f);
		Assert.InRange(cart.transform.position.z - m.curPlatform.vPos.z, -2.5f, 2.5f);
		// Two lanes away: from the left lane to a cell with the right lane alone, past the middle lane's wall.
		Assert.True(Ride(h, cart, 300, () => Has(m.curPlatform, -1)));
		h.Do("key LeftArrow");
		Assert.True(Die(h, cart));
		// This time the next cell has only the right lane, so the continue has to cross two lanes.
		Assert.False(Has(m.nextPlatform, -1) || Has(m.nextPlatform, 0));
		Vector3 p = cart.transform.position;
		d = m.fCDistance;
		h.Do("click ContinueKeyBtn", "frames 240");
		Assert.False(cart.healthRef.dead);
		Assert.Equal(1, m.nDirIdx);
		// The distance gained must match the cart's movement in y and z, so slopes count toward
		// it.
		Assert.InRange(m.fCDistance - d - new Vector3(0, cart.transform.position.y - p.y, cart.transform.position.z - p.z).magnitude, -0.5f, 0.5f);
	}

	// Clicked with no key, the buy-key window opens and the dialog stays; left alone, it hides after 3 s.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void WithNoKeyTheBuyKeyWindowOpensElseTheDialogHidesAfter3Seconds (bool click)
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h);
		Assert.True(Die(h, cart));
		// With no keys, clicking opens the buy-key window and the dialog stays. Without a click,
		// the dialog is still shown 81 frames after death and gone 15 frames later.
		h.Do(click ? "click ContinueKeyBtn" : "frames 1", "frames 80");
		Assert.Contains("ContinueDialog/ContinueKeyBtn", h.Show());
		h.Do("frames 15");
		string s = h.Show();
		Assert.Equal(click, s.Contains("ContinueDialog/ContinueKeyBtn"));
		Assert.Equal(click, s.Contains("BuyKeyWindow/Message label \"No keys left\""));
		Assert.Contains("Buttons/PlayAgainBtn", s);
		Assert.True(cart.healthRef.dead);
	}

	[Theory]
	[InlineData("PlayAgainBtn", true)]
	[InlineData("MainMenuBtn", false)]
	public void PlayAgainStartsANewRunAndMainMenuReturnsToTheMenu (string button, bool run)
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h);
		Assert.True(Die(h, cart));
		h.Do("click " + button, "frames 3");
		ClickPlayAgain.bPlayAgain = false;		// a static: the next test's launch must not start a run itself
		string s = h.Show();
		// The old cart is destroyed either way. Play again starts a fresh run at distance 0, while
		// Main menu brings back PlayBtn.
		Assert.False(cart);
		Assert.DoesNotContain("GameOverMenuRoot", s);
		Assert.Equal(run, s.Contains("HUD/Health label \"100\""));
		Assert.Equal(run, s.Contains("cart lane 0 distance 0."));
		Assert.Equal(!run, Commands.Find("PlayBtn") != null);
	}

	[Fact]
	public void EscapeAndThePauseButtonPauseAndResume ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h);
		foreach (string pause in new[] { "key Escape", "click PauseBtn" })
		{
			h.Do(pause, "frames 1");
			string s = h.Show();
			Assert.Contains(" paused\n", s);
			// Both ways of pausing stop the cart, but only the pause button shows the pause menu's
			// title. Pressing the same input again resumes the run.
			Assert.Equal(pause.StartsWith("click"), s.Contains("HUD/PauseMenu/Title label \"Paused\""));
			float d = cart.motor.fCDistance;
			h.Do("frames 30");
			Assert.Equal(d, cart.motor.fCDistance);
			h.Do(pause, "frames 10");
			Assert.DoesNotContain("paused", h.Show());
			Assert.True(cart.motor.fCDistance > d);
		}
	}

	[Fact]
	public void CoinsRiddenIntoAreCountedOnTheHUD ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true);
		// Steers toward the first coin ahead until GameScore counts one, then checks the HUD label
		// and the coin popup.
		Assert.True(Ride(h, cart, 900, () => GameScore.coinsCollected > 0, () => Ahead(cart, c => c.coinsOnIndividualCell.FirstOrDefault(g => g))));
		h.Do("frames 1");
		Assert.Contains("HUD/Coins label \"" + GameScore.coinsCollected + "\"", h.Show());
		Assert.NotNull(GameObject.Find("CoinPopup(Clone)"));
	}

	static int[] Effects (CharacterScript2 cart)
	{
		// The order here matches the InlineData columns; health counts from 40, so a full restore
		// shows as +60.
		return new[] { GameScore.collectibles, PlayerPrefs.GetInt("C_KEY"), PlayerPrefs.GetInt("C_ZOMBIEHEAD"), cart.healthRef.health,
			cart.motor is ModeSpeedMoves ? 1 : 0, cart.GetComponentsInChildren<BladesOfGlory>().Length };
	}

	// Changes to: collectibles, keys, zombie heads, health (hurt to 40), the speed motor, blades.
	[Theory]
	[InlineData("PowerUpContinue", 1, 1, 0, 0, 0, 0)]
	[InlineData("ZombieHead", 0, 0, 1, 0, 0, 0)]
	[InlineData("PowerUpHealth", 1, 0, 0, 60, 0, 0)]
	[InlineData("PowerUpSpeedMoves", 1, 0, 0, 0, 1, 0)]
	[InlineData("PowerUpBlades", 1, 0, 0, 0, 0, 1)]
	public void PowerUpsOnTheTrackTakeEffectWhenRiddenInto (string tag, params int[] change)
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true);
		cart.healthRef.health = 40;
		GameObject p = null;
		// p keeps the first matching power-up once one is found, so the target stays the same
		// object while the cart steers to it.
		Func<GameObject> target = () => p = p ? p : Ahead(cart, c => new[] { c.powerUpOnThisCell, c.ZombieHeadOnThisCell }.FirstOrDefault(g => g && g.CompareTag(tag)));
		// The effects are read just before the cart reaches the power-up and again once it is 0.5
		// units past, so their difference is what riding into it changed.
		Assert.True(Ride(h, cart, 1800, () => p && p.transform.position.z < cart.transform.position.z + 1.5f, target));
		int[] before = Effects(cart);
		Assert.True(Ride(h, cart, 60, () => p.transform.position.z < cart.transform.position.z - 0.5f, target));
		Assert.Equal(change, Effects(cart).Zip(before, (a, b) => a - b));
		if (tag == "PowerUpBlades")
		{
			int killed = GameScore.zombieKilled;
			Ride(h, cart, 240);
			Assert.True(GameScore.zombieKilled > killed);
		}
	}

	[Fact]
	public void SpeedMovesRunFastOnAClearedTrackFor12SecondsThenHandBack ()
	{
		using var h = new Harness();
		// With two SpeedMoves owned, using one leaves 1, clears every cell of obstacles and
		// creeps, and fills the slider. A second click while it is active spends nothing.
		CharacterScript2 cart = Play(h, true, ("C_SPEEDMOVE", 2));
		h.Do("frames 30", "click PowerUpBtn", "click SpeedMovesPowerUp", "frames 1");
		Assert.IsType<ModeSpeedMoves>(cart.motor);
		Assert.False(cart.GetComponent<CharacterMovement>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("C_SPEEDMOVE"));
		Assert.All(cart.aCells, c => Assert.Empty(c.ObstaclesOnIndividualCell.Concat(c.creepsOnIndividualCell)));
		Assert.Contains("HUD/SpeedMovesSlider slider 1.00", h.Show());
		h.Do("click PowerUpBtn", "click SpeedMovesPowerUp", "frames 179");
		Assert.Equal(1, PlayerPrefs.GetInt("C_SPEEDMOVE"));
		Assert.IsType<ModeSpeedMoves>(cart.motor);
		Assert.Contains("HUD/SpeedMovesSlider slider 0.5", h.Show());
		Assert.True(cart.motor.SpeedFwd > 8f);
		Renderer bed = ((ModeSpeedMoves)cart.motor).bedObjectsRenderers[0];
		string blink = "";
		for (int i = 0; i < 24; i++)
		{
			h.Do("frames 1");
			blink += bed.enabled ? "1" : "0";
		}
		Assert.Contains("001100110011", blink);	// the bed blinks at one steady beat
		float d = cart.motor.fCDistance;
		h.Do("frames 161");
		// 161 frames later the normal motor is back and enabled, the cart still moves, and the
		// slider is gone.
		Assert.IsType<CharacterMovement>(cart.motor);
		Assert.True(cart.motor.enabled);
		Assert.True(cart.motor.fCDistance > d);
		Assert.DoesNotContain("SpeedMovesSlider", h.Show());
		Assert.Empty(EngineHost.Errors);		// the doors passed at speed closed
	}

	// A death soon after a door passed at speed: the door's close timer still finds its door.
	[Fact]
	public void ADeathJustPastADoorLetsTheDoorClose ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true, ("C_SPEEDMOVE", 1));
		h.Do("frames 30", "click PowerUpBtn", "click SpeedMovesPowerUp", "frames 120");
		// The first door cell more than 5 units ahead. The cart rides two cell lengths past it
		// before the full-health damage kills it.
		cCell door = cart.aCells.First(c => c.Door && c.fMagDistance > cart.motor.fCDistance + 5f);
		Assert.True(Ride(h, cart, 600, () => cart.motor.fCDistance > door.fMagDistance + 2 * cart.fCellLength));
		cart.healthRef.invincible = false;
		cart.healthRef.OnDamage(cart.healthRef.health);
		h.Do("frames 60");
		Assert.True(cart.healthRef.dead);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ThePowerUpPanelOffersTheOwnedPowerUpsAndUsesThem ()
	{
		using var h = new Harness();
		// With Health and Cage owned but no SpeedMoves, only the first two appear. Health restores
		// 40 to 100 and spends it, and a Cage adds one set of blades that is gone after 300
		// frames.
		CharacterScript2 cart = Play(h, false, ("C_HEALTH", 1), ("C_CAGE", 2));
		cart.healthRef.health = 40;
		h.Do("click PowerUpBtn", "frames 1");
		string s = h.Show();
		Assert.Contains("PowerUpPanel/HealthPowerUp", s);
		Assert.Contains("PowerUpPanel/CagePowerUp", s);
		Assert.DoesNotContain("SpeedMovesPowerUp", s);
		h.Do("click HealthPowerUp", "frames 1");
		Assert.Equal(100, cart.healthRef.health);
		Assert.Equal(0, PlayerPrefs.GetInt("C_HEALTH"));
		Assert.DoesNotContain("PowerUpPanel", h.Show());
		h.Do("click PowerUpBtn", "click CagePowerUp", "frames 1");
		Assert.Single(cart.GetComponentsInChildren<BladesOfGlory>());
		Assert.Equal(1, PlayerPrefs.GetInt("C_CAGE"));
		Assert.Contains("HUD/CageSlider slider", h.Show());
		h.Do("frames 300");
		Assert.Empty(cart.GetComponentsInChildren<BladesOfGlory>());
		Assert.DoesNotContain("CageSlider", h.Show());
	}

	[Fact]
	public void WithNoPowerUpsOwnedThePowerUpButtonIsOff ()
	{
		using var h = new Harness();
		Play(h);
		// With nothing owned, the button cannot be clicked and does not appear in the show output.
		Assert.Equal("nothing to click: PowerUpBtn\n", h.Do("click PowerUpBtn"));
		Assert.DoesNotContain("PowerUpBtn", h.Show());
	}
}

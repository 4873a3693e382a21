/*
 * Drives a full run through Harness text commands such as frames, tap and click after Play starts
 * it, then checks the result in Show's text, in GameScore, in PlayerPrefs and in components found
 * among EngineHost.Objects. Each test makes its own Harness and disposes it at the end. Shoot,
 * Ride, Ahead and Die come in through the static import of RunTests.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static RunTests;

// Zombies in a run through Play's sd2: shots, barrels, attacks, the chainsaw bed, the achievements kills
// earn and the sounds of each state.
public class ZombieTests
{
	/// <summary>
	/// Includes zombies that are dead but not yet destroyed, so callers filter on dead.
	/// </summary>
	static Health[] Zombies () { return EngineHost.Objects.Select(g => g.GetComponent<Health>()).Where(z => z != null).ToArray(); }

	/// <summary>
	/// The trailing " at " makes only an exact name match, so a name that merely starts with the
	/// given one isn't counted.
	/// </summary>
	static int Seen (Harness h, string name) { return h.Show().Split('\n').Count(l => l.StartsWith("seen " + name + " at ")); }

	[Fact]
	public void ZombiesAppearAheadAndATapOnOneKillsIt ()
	{
		using var h = new Harness();
		Play(h);
		h.Do("frames 60");
		int seen = Seen(h, "Zombie(Clone)");
		// At least one zombie is seen after 60 frames, and none can be seen that wasn't spawned.
		Assert.InRange(seen, 1, GameScore.zombieSpawned);
		Shoot(h, "Zombie(Clone)");
		Assert.Equal(1, GameScore.zombieKilled);
		Health dead = Zombies().Single(z => z.dead);
		// The killed zombie leaves the seen list at once, though its object lives on for a while.
		Assert.Equal(seen - 1, Seen(h, "Zombie(Clone)"));
		Assert.Equal("Death", dead.GetComponent<Animation>().played.Last());
		h.Do("frames 30");
		// Unity's bool conversion is false once the object is destroyed.
		Assert.False(dead);
	}

	[Fact]
	public void AShotAtNothingKillsNothingAndAZombieDiesOnce ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h);
		// This tap hits no zombie: the colt still fires once, but nothing dies.
		h.Do("frames 60", "tap 240 700");
		Assert.Single(cart.WeaponPrefabRef.colt1Anim.played);
		Assert.Equal(0, GameScore.zombieKilled);
		// Running Shoot's result through Do again leaves the count at 1, so a zombie's death is
		// counted only once.
		h.Do(Shoot(h, "Zombie(Clone)"));
		Assert.Equal(1, GameScore.zombieKilled);
		Assert.Single(Zombies(), z => z.dead);
	}

	[Fact]
	public void AShotBarrelExplodesAndKillsTheZombiesNextToIt ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h);
		h.Do("frames 60");
		Assert.Equal(1, Seen(h, "RadioBarrel"));
		GameObject barrel = Ahead(cart, c => c.Door ? c.Door.transform.Find("RadioBarrel").gameObject : null);
		Health[] zombies = Zombies();
		Assert.True(zombies.Length > 1);
		// One zombie set beside the barrel; the others stay far from it.
		zombies[0].transform.position = barrel.transform.position + new Vector3(-0.6f, 0f, 0.9f);
		Shoot(h, "RadioBarrel");
		Assert.True(zombies[0].dead);
		Assert.Equal(1, GameScore.zombieKilled);
		// A blast kill plays Explosion, not the Death clip of a shot.
		Assert.Equal("Explosion", zombies[0].GetComponent<Animation>().played.Last());
		Assert.True(barrel.transform.Find("Explosion").gameObject.activeSelf);
		Assert.Equal(0, Seen(h, "RadioBarrel"));
		h.Do("frames 30");
		Assert.False(barrel);
	}

	// A zombie that reaches the cart attacks, once, from phase 2 on; before, only the obstacle beyond hurts.
	[Theory]
	[InlineData(0, 0)]
	[InlineData(2, 80)]
	public void ZombiesThatReachTheCartHurtItFromPhase2 (int phase, int health)
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h);
		cart.nCurPhase = phase;
		// Steps at most 300 frames and stops on the first frame the health drops from 100. In
		// phase 0 the obstacle takes it to 0; in phase 2 one bite takes it to 80.
		for (int i = 0; i < 300 && cart.healthRef.health == 100; i++)
			h.Do("frames 1");
		Assert.Equal(health, cart.healthRef.health);
		h.Do("frames 1");
		string s = h.Show();
		Assert.Contains("HUD/Health label \"" + health + "\"", s);
		Assert.Contains("HUD/DamageFlash texture DamageFlash", s);
		// Counts on the enum order: states at or past Attack count as attacking.
		Func<int> attacks = () => Zombies().Count(z => z.GetComponent<CreepStates>().currCreepAnimState >= CreepAnimStates.Attack);
		// phase / 2 gives 0 attackers in phase 0 and 1 in phase 2.
		Assert.Equal(phase / 2, attacks());
		if (phase == 2)
		{
			h.Do("frames 8");
			// Eight frames on, each attacking zombie has taken 20 off the health, and two hits are
			// counted.
			Assert.Equal(100 - 20 * attacks(), cart.healthRef.health);
			Assert.Equal(2, GameScore.hits);
		}
	}

	[Theory]
	[InlineData(0)]
	[InlineData(3)]
	public void AnEquippedChainsawBedRunsItsSaw (int bed)
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h, true, ("PLAYER_ACTIVE_BED", bed));
		GameObject[] beds = cart.bed.GetComponent<BedManagerScript>().bedObjects;
		// The chosen bed is the only active one; index 3 is the one with a saw.
		Assert.Equal(bed, Array.FindIndex(beds, b => b.activeInHierarchy));
		Ride(h, cart, 150);
		Assert.Equal(bed == 3, GameScore.zombieKilled > 0);
		if (bed == 3)
		{
			MeshRenderer saw = beds[3].transform.Find("Saw").GetComponent<MeshRenderer>();
			Assert.True(saw.enabled);
			Ride(h, cart, 40);
			// Riding on past the zombies turns the saw off again.
			Assert.False(saw.enabled);
		}
	}

	[Fact]
	public void AKillEarnsFirstKillShownFor3SecondsRaisingTheMultiplierAndKeptAfterARestart ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h);
		h.Do("frames 60");
		Shoot(h, "Zombie(Clone)");
		string s = h.Show();
		Assert.Contains("HUD/AchievementPanel/Name label \"First Kill\"", s);
		Assert.Contains("HUD/AchievementPanel/Badge texture Achievement8", s);
		Assert.Equal(9, PlayerPrefs.GetInt("Multiplier"));
		// With the multiplier at 9, the score is the distance times 9.
		Assert.Equal(GameScore.distanceTravelled * 9, GameScore.CalculateScore());
		h.Do("frames 85");
		Assert.Contains("HUD/AchievementPanel", h.Show());
		h.Do("frames 5");
		// The panel is still up after 85 frames and gone after 90, so 3 seconds here are 90
		// frames.
		Assert.DoesNotContain("HUD/AchievementPanel", h.Show());
		Assert.True(Die(h, cart));
		h.Do("click MainMenuBtn", "frames 1");
		h.Relaunch();
		// The same tap as in the sound test passes the opening screen before the menu buttons can
		// be clicked.
		h.Do("tap 240 415", "frames 2", "click AchievementsBtn", "frames 1");
		s = h.Show();
		Assert.DoesNotContain("Grid/First Kill/Locked", s);
		Assert.Contains("Grid/Rookie/Locked", s);
		Assert.Equal(9, GameScore.Multiplier);
	}

	// After a bite, Creep Show wants every zombie spawned over 50 distance killed; after a kill, Thief wants every
	// power-up spawned over 100 distance picked up.
	[Theory]
	[InlineData("Creep Show", 50)]
	[InlineData("Thief", 100)]
	public void AWindowWithNothingMissedEarnsItsAchievement (string name, int window)
	{
		using var h = new Harness();
		bool creeps = name == "Creep Show";
		PlayerPrefs.SetInt("Player_Ach2", 1);		// Rookie, earned before: else it ends with Creep Show and takes the panel
		CharacterScript2 cart = Play(h, !creeps);
		if (creeps)
		{
			cart.nCurPhase = 2;
			// Rides until the first bite, then makes the cart invincible so later bites can't end
			// the run.
			Assert.True(Ride(h, cart, 600, () => GameScore.hits > 0));
			cart.healthRef.invincible = true;
			h.Do("frames 1");
		}
		else
		{
			h.Do("frames 60");
			Shoot(h, "Zombie(Clone)");
		}
		int start = GameScore.distanceTravelled;
		GameObject p = null;
		Assert.True(Ride(h, cart, 1200, () =>
		{
			// the farthest zombie seen: the shot starts at the muzzle, and misses those close by
			string far = h.Show().Split('\n').Where(l => l.StartsWith("seen Zombie(Clone) at ")).OrderBy(l => -int.Parse(l.Split(' ').Last())).FirstOrDefault();
			if (creeps && far != null)
				h.Do("tap " + far.Substring(22));
			if (p && p.transform.position.z < cart.transform.position.z - 0.5f)
				p = null;
			return creeps ? GameScore.playerAchs.bAch5 : GameScore.playerAchs.bAch8;
		}, creeps ? null : () => p = p ? p : Ahead(cart, c => c.powerUpOnThisCell)));
		// The achievement comes exactly one window after the starting distance, 50 for Creep Show
		// and 100 for Thief.
		Assert.Equal(start + window, GameScore.distanceTravelled);
		Assert.Contains("HUD/AchievementPanel/Name label \"" + name + "\"", h.Show());
		Assert.Equal(1, PlayerPrefs.GetInt(creeps ? "Player_Ach5" : "Player_Ach8"));
	}

	// Grey Man judges its own window after a pickup: half the power-ups spawned in it picked up, no hit in it;
	// a bite and a pickup before the window don't count.
	[Fact]
	public void GreyManIsEarnedOverItsWindowAfterAnEarlierBite ()
	{
		using var h = new Harness();
		CharacterScript2 cart = Play(h);
		cart.nCurPhase = 2;
		Assert.True(Ride(h, cart, 600, () => GameScore.hits > 0));
		cart.healthRef.invincible = true;
		GameObject p = null;
		// Rides until the first pickup, which starts Grey Man's window.
		Assert.True(Ride(h, cart, 1800, () => GameScore.collectibles > 0, () => p = p ? p : Ahead(cart, c => c.powerUpOnThisCell)));
		Assert.True(Ride(h, cart, 1800, () => GameScore.playerAchs.bAch7));
		Assert.Equal(1, PlayerPrefs.GetInt("Player_Ach7"));
	}

	// What show lists as playing.
	static string[] Sounds (Harness h)
	{
		// Substring(6) drops the "sound " prefix.
		return h.Show().Split('\n').Where(l => l.StartsWith("sound ")).Select(l => l.Substring(6)).ToArray();
	}

	[Fact]
	public void TheSoundManagerPlaysTheClipOfEachState ()
	{
		using var h = new Harness();
		h.Do("tap 240 415", "frames 2");
		Assert.Equal(new[] { "OpeningBGM" }, Sounds(h));
		h.Do("click PlayBtn", "frames 1");
		// Sorted, so the order the two clips start in doesn't matter.
		Assert.Equal(new[] { "Dialog4", "InGameBGM" }, Sounds(h).OrderBy(n => n));
		h.Do("frames 60");
		Shoot(h, "Zombie(Clone)");
		// xUnit's Subset takes the superset first: both clips must be among those playing.
		Assert.Subset(Sounds(h).ToHashSet(), new[] { "Zombie1", "Player0" }.ToHashSet());
		Assert.True(Die(h, GameObject.Find("Cart").GetComponent<CharacterScript2>()));
		h.Do("frames 1");
		Assert.Subset(Sounds(h).ToHashSet(), new[] { "Dialog10", "GameOverBGMFinal" }.ToHashSet());
	}
}

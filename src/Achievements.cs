/*
 * Awards ten run achievements by watching the static GameScore counters. Each frame Update starts
 * a check coroutine for each achievement the player has not unlocked, whose check is not already
 * running and whose trigger fired, such as a kill or hit counted since the previous frame. It then
 * snapshots the counters so the next frame can compare against them. Each coroutine records a
 * baseline, waits until the player has covered that achievement's distance from it, then tests its
 * condition over that window. A pass marks the achievement in GameScore.playerAchs, saves it in
 * PlayerPrefs and calls AddAchievement; a fail clears the running flag so Update can start a fresh
 * window.
 */
using UnityEngine;
using System.Collections;
using System;

public class Achievements : MonoBehaviour {

	public CharacterScript2 controller;
	public GameScore scorer;
	public static PlayerAchivements playerAcheivements;
	/// <summary>
	/// Counter values at the end of the previous Update; subtracting them from the current
	/// GameScore values gives what changed during this frame.
	/// </summary>
	public int zombieSpawnedLast;
	public int coinsSpawnedLast;
	public int collectiblesSpawnedLast;
	public int zombieKilledLast;
	public int distanceTravelledLast;
	public int coinsCollectedLast;
	public int hitsLast;
	public int collectiblesLast;
	/// <summary>
	/// Set while the matching check coroutine runs and left set after a pass, so Update starts at
	/// most one window per achievement at a time.
	/// </summary>
	public bool bAch1Check;
	public bool bAch2Check;
	public bool bAch3Check;
	public bool bAch4Check;
	public bool bAch5Check;
	public bool bAch6Check;
	public bool bAch7Check;
	public bool bAch8Check;
	public bool bAch9Check;
	public bool bAch10Check;
	public HUDUpdation HUD;
	/// <summary>
	/// Thresholds filled in Start; the checks in this class read the distance of indexes 0 to 8,
	/// the kills of index 1 and the hits of index 2.
	/// </summary>
	public AchievementConditions[] Achs = new AchievementConditions[10];
	public AchievementPanel achievementPanelRef;
	/// <summary>
	/// Only indexes 0 to 2 are read: 0 for achievements 1 to 4, 1 for 5 to 7, and 2 for 8 to 10.
	/// </summary>
	public Texture[] achievementTextures;
	/// <summary>
	/// Index i holds the display name that the check for achievement i+1 passes to AddAchievement.
	/// </summary>
	public static String[] AchievmentStrings = new string[]
	{
		"Lets Roll",
		"Rookie",
		"Dodger",
		"Pro Boy",
		"Creep Show",
		"Double Kill",
		"Grey Man",
		"Thief",
		"Uncle Pro",
		"First Kill"
	};
	void Start()
	{
		// Achievement 1: cover 100 units counted from the moment its check starts.
		Achs[0].distance = 100;
		Achs[0].kills = 0;
		Achs[0].hits = 0;
		Achs[0].collectibles = 0;
		
		// Achievement 2: at least 10 kills while covering 50 units.
		Achs[1].distance = 50;
		Achs[1].kills = 10;
		Achs[1].hits = 0;
		Achs[1].collectibles = 0;
		
		// Achievement 3: no hits while covering 50 units.
		Achs[2].distance = 50;
		Achs[2].kills = 0;
		Achs[2].hits = 0;
		Achs[2].collectibles = 0;
		
		// Achievement 4 needs 200 units; the negative values in later entries are not read by any
		// check in this class.
		Achs[3].distance = 200;
		Achs[3].kills = 0;
		Achs[3].hits = 0;
		Achs[3].collectibles = 0;
		
		Achs[4].distance = 50;
		Achs[4].kills = 0;
		Achs[4].hits = 0;
		Achs[4].collectibles = -2;
		
		Achs[5].distance = 100;
		Achs[5].kills = 0;
		Achs[5].hits = 0;
		Achs[5].collectibles = -1;
		
		Achs[6].distance = 100;
		Achs[6].kills = -1;
		Achs[6].hits = 0;
		Achs[6].collectibles = -1;
		
		Achs[7].distance = 100;
		Achs[7].kills = 0;
		Achs[7].hits = 0;
		Achs[7].collectibles = 0;
		
		// Achievement 9: 500 units with every spawned collectible picked up and every spawned
		// zombie killed.
		Achs[8].distance = 500;
		Achs[8].kills = 0;
		Achs[8].hits = 0;
		Achs[8].collectibles = 0;
		
		Achs[9].distance = 250;
		Achs[9].kills = -1;
		Achs[9].hits = 0;
		Achs[9].collectibles = 0;
		// Replaces any inspector-assigned panel with the one on the HUD, so HUD must be set before
		// Start runs.
		achievementPanelRef = HUD.AchievementUnlockedPanel.GetComponent<AchievementPanel>();
	}
	void Update() 
	{

		// Achievements 1 and 9 have no trigger, so their check starts on any frame where none is
		// running.
		if(GameScore.playerAchs.bAch1==false && bAch1Check == false)
		{
			StartCoroutine(checkA1 ());
		}
		// Trigger: at least one kill counted since the previous frame.
		if(GameScore.playerAchs.bAch2==false && bAch2Check == false && GameScore.zombieKilled-zombieKilledLast >= 1)
		{
			StartCoroutine(checkA2 ());
		}
		// Trigger: exactly one hit counted since the previous frame; two hits in the same frame
		// give a difference of 2 and start nothing.
		if(GameScore.playerAchs.bAch3==false && bAch3Check == false && GameScore.hits-hitsLast == 1)
		{
			StartCoroutine(checkA3 ());
		}
		if(GameScore.playerAchs.bAch4==false && bAch4Check == false && GameScore.zombieKilled-zombieKilledLast >= 1)
		{
			StartCoroutine(checkA4 ());
		}
		if(GameScore.playerAchs.bAch5==false && bAch5Check == false && GameScore.hits-hitsLast == 1)
		{
			StartCoroutine(checkA5 ());
		}
		// Trigger: at least one collectible picked up since the previous frame.
		if(GameScore.playerAchs.bAch6==false && bAch6Check == false && GameScore.collectibles-collectiblesLast >=1)
		{
			StartCoroutine(checkA6 ());
		}
		if(GameScore.playerAchs.bAch7==false && bAch7Check == false && GameScore.collectibles-collectiblesLast >=1)
		{
			StartCoroutine(checkA7 ());
		}
		if(GameScore.playerAchs.bAch8==false && bAch8Check == false && GameScore.zombieKilled-zombieKilledLast >=1)
		{
			StartCoroutine(checkA8 ());
		}
		if(GameScore.playerAchs.bAch9==false && bAch9Check == false)
		{
			StartCoroutine(checkA9 ());
		}
		if(GameScore.playerAchs.bAch10==false && bAch10Check == false && GameScore.zombieKilled-zombieKilledLast >=1)
		{
			StartCoroutine(checkA10 ());
		}

		// The snapshot is taken after every check, so the next frame's differences cover one frame
		// only; taken above the checks, each difference would be zero.
		zombieSpawnedLast = GameScore.zombieKilled;
		coinsSpawnedLast = GameScore.coinsSpawned;
		collectiblesSpawnedLast = GameScore.collectiblesSpawned;
		zombieKilledLast = GameScore.zombieKilled;
		distanceTravelledLast = GameScore.distanceTravelled;
		coinsCollectedLast = GameScore.coinsCollected;
		hitsLast = GameScore.hits;
		collectiblesLast = GameScore.collectibles;
	} 

	IEnumerator checkA1()
	{
		// Set before the first yield, so Update, seeing it true on later frames, does not start a
		// second window.
		bAch1Check= true;
		int zombieSpawnedCur = GameScore.zombieSpawned;
		int coinsSpawnedCur = GameScore.coinsSpawned;
		int collectiblesSpawnedCur = GameScore.collectiblesSpawned;
		int zombieKilledCur = GameScore.zombieKilled;
		int distanceTravelledCur = GameScore.distanceTravelled;
		int coinsCollectedCur = GameScore.coinsCollected;
		int hitsCur = GameScore.hits;
		int collectiblesCur = GameScore.collectibles;

		// One iteration per frame, and the flag stays set while the distance is short. Example: a
		// baseline of 40 with distance 100 waits until GameScore.distanceTravelled reaches 140.
		while(GameScore.distanceTravelled - distanceTravelledCur < Achs[0].distance)
		{
			yield return null;
		}

		// The loop exits only once the distance is covered, so this test passes on that frame.
		if(GameScore.distanceTravelled - distanceTravelledCur >= Achs[0].distance)
		{
			// Marking playerAchs stops Update from starting this check again; the PlayerPrefs key
			// keeps the unlock across sessions.
			GameScore.playerAchs.bAch1 = true;
			PlayerPrefs.SetInt("Player_Ach1",1);
			String achName = AchievmentStrings[0];
			AddAchievement (eAchievements.eAch1,achName,achievementTextures[0]);
		}
		else
		{
			bAch1Check = false;
			yield return null;
		}
		
	}

	IEnumerator checkA2()
	{
		bAch2Check = true;
		int zombieSpawnedCur = GameScore.zombieSpawned;
		int coinsSpawnedCur = GameScore.coinsSpawned;
		int collectiblesSpawnedCur = GameScore.collectiblesSpawned;
		int zombieKilledCur = GameScore.zombieKilled;
		int distanceTravelledCur = GameScore.distanceTravelled;
		int coinsCollectedCur = GameScore.coinsCollected;
		int hitsCur = GameScore.hits;
		int collectiblesCur = GameScore.collectibles;

		while(GameScore.distanceTravelled - distanceTravelledCur < Achs[1].distance)
		{
			yield return null;
		}
		// Example: baseline 3 kills at distance 20; on the frame the distance reaches 70, 13 or
		// more kills pass, while 12 clears the flag and the next kill starts a new window.
		if(GameScore.zombieKilled - zombieKilledCur >= Achs[1].kills)
		{
			GameScore.playerAchs.bAch2 = true;
			PlayerPrefs.SetInt("Player_Ach2",1);
			String achName = AchievmentStrings[1];
			AddAchievement (eAchievements.eAch1,achName,achievementTextures[0]);
		}
		else
		{
			bAch2Check = false;
			yield return null;
		}
		
	}

	IEnumerator checkA3()
	{
		// StartCoroutine runs this body up to its first yield inside Update, so the baseline
		// already includes the hit that triggered the check; only later hits count against the
		// window.
		bAch3Check = true;
		int zombieSpawnedCur = GameScore.zombieSpawned;
		int coinsSpawnedCur = GameScore.coinsSpawned;
		int collectiblesSpawnedCur = GameScore.collectiblesSpawned;
		int zombieKilledCur = GameScore.zombieKilled;
		int distanceTravelledCur = GameScore.distanceTravelled;
		int coinsCollectedCur = GameScore.coinsCollected;
		int hitsCur = GameScore.hits;
		int collectiblesCur = GameScore.collectibles;
		
		while(GameScore.distanceTravelled - distanceTravelledCur < Achs[2].distance)
		{
			yield return null;
		}
		
		// Passes only if no hit was counted after the baseline before the 50 units were covered.
		if(GameScore.hits - hitsCur == Achs[2].hits)
		{
			GameScore.playerAchs.bAch3 = true;
			PlayerPrefs.SetInt("Player_Ach3",1);
			String achName = AchievmentStrings[2];
			AddAchievement (eAchievements.eAch1,achName,achievementTextures[0]);
		}
		else
		{	
			bAch3Check = false;
			yield return null;
		}
	}

	IEnumerator checkA4()
	{
		bAch4Check = true;
		int zombieSpawnedCur = GameScore.zombieSpawned;
		int coinsSpawnedCur = GameScore.coinsSpawned;
		int collectiblesSpawnedCur = GameScore.collectiblesSpawned;
		int zombieKilledCur = GameScore.zombieKilled;
		int distanceTravelledCur = GameScore.distanceTravelled;
		int coinsCollectedCur = GameScore.coinsCollected;
		int hitsCur = GameScore.hits;
		int collectiblesCur = GameScore.collectibles;
		
		while(GameScore.distanceTravelled - distanceTravelledCur < Achs[3].distance)
		{
			yield return null;
		}
		
		if(GameScore.distanceTravelled - distanceTravelledCur >= Achs[3].distance )
		{
			GameScore.playerAchs.bAch4 = true;
			PlayerPrefs.SetInt("Player_Ach4",1);
			String achName = AchievmentStrings[3];
			AddAchievement (eAchievements.eAch1,achName,achievementTextures[0]);
		}
		else
		{	
			bAch4Check = false;
			yield return null;
		}
	}

	IEnumerator checkA5()
	{
		bAch5Check = true;
		int zombieSpawnedCur = GameScore.zombieSpawned;
		int coinsSpawnedCur = GameScore.coinsSpawned;
		int collectiblesSpawnedCur = GameScore.collectiblesSpawned;
		int zombieKilledCur = GameScore.zombieKilled;
		int distanceTravelledCur = GameScore.distanceTravelled;
		int coinsCollectedCur = GameScore.coinsCollected;
		int hitsCur = GameScore.hits;
		int collectiblesCur = GameScore.collectibles;
		
		while(GameScore.distanceTravelled - distanceTravelledCur < Achs[4].distance)
		{
			yield return null;
		}
		
		// Every zombie spawned during the window must have been killed within it: 4 spawned and 3
		// killed fails, and zero spawned passes.
		if( GameScore.distanceTravelled - distanceTravelledCur >= Achs[4].distance && GameScore.zombieSpawned - zombieSpawnedCur == (GameScore.zombieKilled - zombieKilledCur))
		{
			GameScore.playerAchs.bAch5 = true;
			PlayerPrefs.SetInt("Player_Ach5",1);
			String achName = AchievmentStrings[4];
			AddAchievement (eAchievements.eAch5, achName, achievementTextures[1]);
		}
		else
		{	
			bAch5Check = false;
			yield return null;
		}

	}

	IEnumerator checkA6()
	{
		bAch6Check = true;
		int zombieSpawnedCur = GameScore.zombieSpawned;
		int coinsSpawnedCur = GameScore.coinsSpawned;
		int collectiblesSpawnedCur = GameScore.collectiblesSpawned;
		int zombieKilledCur = GameScore.zombieKilled;
		int distanceTravelledCur = GameScore.distanceTravelled;
		int coinsCollectedCur = GameScore.coinsCollected;
		int hitsCur = GameScore.hits;
		int collectiblesCur = GameScore.collectibles;
		
		while(GameScore.distanceTravelled - distanceTravelledCur < Achs[5].distance)
		{
			yield return null;
		}

		// All collectibles spawned in the window must have been picked up; if none spawned, 0
		// equals 0 and it passes.
		if(GameScore.collectibles - collectiblesCur == GameScore.collectiblesSpawned - (collectiblesSpawnedCur))
		{
			GameScore.playerAchs.bAch6 = true;
			PlayerPrefs.SetInt("Player_Ach6",1);
			String achName = AchievmentStrings[5];
			AddAchievement (eAchievements.eAch5, achName, achievementTextures[1]);
		}
		else
		{	
			bAch6Check = false;
			yield return null;
		}
	}
	
	IEnumerator checkA7()
	{
		bAch7Check = true;
		int zombieSpawnedCur = GameScore.zombieSpawned;
		int coinsSpawnedCur = GameScore.coinsSpawned;
		int collectiblesSpawnedCur = GameScore.collectiblesSpawned;
		int zombieKilledCur = GameScore.zombieKilled;
		int distanceTravelledCur = GameScore.distanceTravelled;
		int coinsCollectedCur = GameScore.coinsCollected;
		int hitsCur = GameScore.hits;
		int collectiblesCur = GameScore.collectibles;
		
		while(GameScore.distanceTravelled - distanceTravelledCur < Achs[6].distance)
		{
			yield return null;
		}
		
		// Integer division: 5 spawned gives 2, so the window's pickups must equal half the window's
		// spawns, rounded down, with no hit taken in the window.
		if(GameScore.collectibles - collectiblesCur == (GameScore.collectiblesSpawned - collectiblesSpawnedCur) /2 && GameScore.hits - hitsCur == 0)
		{
			GameScore.playerAchs.bAch7 = true;
			PlayerPrefs.SetInt("Player_Ach7",1);
			String achName = AchievmentStrings[6];
			AddAchievement (eAchievements.eAch5, achName, achievementTextures[1]);
		}
		else
		{	
			bAch7Check = false;
			yield return null;
		}
		
	}

	IEnumerator checkA8()
	{
		bAch8Check = true;
		int zombieSpawnedCur = GameScore.zombieSpawned;
		int coinsSpawnedCur = GameScore.coinsSpawned;
		int collectiblesSpawnedCur = GameScore.collectiblesSpawned;
		int zombieKilledCur = GameScore.zombieKilled;
		int distanceTravelledCur = GameScore.distanceTravelled;
		int coinsCollectedCur = GameScore.coinsCollected;
		int hitsCur = GameScore.hits;
		int collectiblesCur = GameScore.collectibles;
		
		while(GameScore.distanceTravelled - distanceTravelledCur < Achs[7].distance)
		{
			yield return null;
		}

		// The distance difference must be exactly 100 on the frame the loop exits, so a frame that
		// jumps from 99 to 101 fails the window.
		if(GameScore.collectibles - collectiblesCur == GameScore.collectiblesSpawned - (collectiblesSpawnedCur) 
		   && GameScore.distanceTravelled - distanceTravelledCur == Achs[7].distance)
		{
			GameScore.playerAchs.bAch8 = true;
			PlayerPrefs.SetInt("Player_Ach8",1);
			String achName = AchievmentStrings[7];
			AddAchievement (eAchievements.eAch8, achName, achievementTextures[2]);
			yield return null;
		}
		else
		{	
			bAch8Check = false;
			yield return null;
		}
	}

	IEnumerator checkA9()
	{
		bAch9Check = true;
		int zombieSpawnedCur = GameScore.zombieSpawned;
		int coinsSpawnedCur = GameScore.coinsSpawned;
		int collectiblesSpawnedCur = GameScore.collectiblesSpawned;
		int zombieKilledCur = GameScore.zombieKilled;
		int distanceTravelledCur = GameScore.distanceTravelled;
		int coinsCollectedCur = GameScore.coinsCollected;
		int hitsCur = GameScore.hits;
		int collectiblesCur = GameScore.collectibles;
		
		while(GameScore.distanceTravelled - distanceTravelledCur < Achs[8].distance)
		{
			yield return null;
		}
		
		// Combines the collectible rule of achievement 6 and the zombie rule of achievement 5 over
		// 500 units.
		if(GameScore.distanceTravelled - distanceTravelledCur >= Achs[8].distance  && GameScore.collectibles - collectiblesCur == GameScore.collectiblesSpawned - (collectiblesSpawnedCur) 
		   && GameScore.zombieSpawned - zombieSpawnedCur == (GameScore.zombieKilled - zombieKilledCur))
		{
			GameScore.playerAchs.bAch9 = true;
			PlayerPrefs.SetInt("Player_Ach9",1);
			String achName = AchievmentStrings[8];
			AddAchievement (eAchievements.eAch8, achName, achievementTextures[2]);
		}
		else
		{	
			bAch9Check = false;
			yield return null;
		}
	}

	IEnumerator checkA10()
	{
		bAch10Check = true;
		int zombieSpawnedCur = GameScore.zombieSpawned;
		int coinsSpawnedCur = GameScore.coinsSpawned;
		int collectiblesSpawnedCur = GameScore.collectiblesSpawned;
		int zombieKilledCur = GameScore.zombieKilled;
		int distanceTravelledCur = GameScore.distanceTravelled;
		int coinsCollectedCur = GameScore.coinsCollected;
		int hitsCur = GameScore.hits;
		int collectiblesCur = GameScore.collectibles;
		// Reads the total kill count rather than a difference from the baseline, and does not
		// wait, so with Update's kill trigger it passes on the frame the check starts.
		if(GameScore.zombieKilled >= 1)
		{
			GameScore.playerAchs.bAch10 = true;
			PlayerPrefs.SetInt("Player_Ach10",1);
			String achName = AchievmentStrings[9];
			AddAchievement (eAchievements.eAch8, achName, achievementTextures[2]);
			yield return null;
		}
		else
		{
			bAch10Check = false;
			yield return null;
		}
	}

	/// <summary>
	/// Sets the panel's label and texture and shows it; the panel hides itself after three seconds.
	/// </summary>
	void AddAchievement(eAchievements eAch,string achName,Texture achTexture)
	{
		achievementPanelRef.achievementLabel.text = achName;
		achievementPanelRef.achievementTexture.mainTexture = achTexture;
		achievementPanelRef.ShowPanel();
		// The multiplier grows by the integer value of eAch on each unlock, not by one, and is
		// saved so it survives the session.
		GameScore.Multiplier = GameScore.Multiplier + (int)eAch;
		PlayerPrefs.SetInt("Multiplier",GameScore.Multiplier);
		Debug.Log("ACH"+(int)eAch);
		Debug.Log("MUL"+GameScore.Multiplier);
	}
}

using UnityEngine;

/// <summary>
/// The run's counters, each written where its event happens, and what the player has earned.
/// A new scene starts them at zero and reads the achievements and the multiplier back from the
/// PlayerPrefs keys Achievements writes.
/// </summary>
public class GameScore : MonoBehaviour
{
	public CharacterScript2 controller;

	public static int zombieSpawned;
	public static int zombieKilled;
	public static int coinsSpawned;
	public static int coinsCollected;
	public static int collectiblesSpawned;
	public static int collectibles;			// Power-ups picked up
	public static int distanceTravelled;
	public static int hits;
	public static int score;
	public static int Multiplier = 1;
	public static PlayerAchivements playerAchs = new PlayerAchivements();

	void Awake ()
	{
		SetAllToZero();
		Multiplier = PlayerPrefs.GetInt("Multiplier", 1);
		playerAchs.bAch1 = PlayerPrefs.GetInt("Player_Ach1", 0) == 1;
		playerAchs.bAch2 = PlayerPrefs.GetInt("Player_Ach2", 0) == 1;
		playerAchs.bAch3 = PlayerPrefs.GetInt("Player_Ach3", 0) == 1;
		playerAchs.bAch4 = PlayerPrefs.GetInt("Player_Ach4", 0) == 1;
		playerAchs.bAch5 = PlayerPrefs.GetInt("Player_Ach5", 0) == 1;
		playerAchs.bAch6 = PlayerPrefs.GetInt("Player_Ach6", 0) == 1;
		playerAchs.bAch7 = PlayerPrefs.GetInt("Player_Ach7", 0) == 1;
		playerAchs.bAch8 = PlayerPrefs.GetInt("Player_Ach8", 0) == 1;
		playerAchs.bAch9 = PlayerPrefs.GetInt("Player_Ach9", 0) == 1;
		playerAchs.bAch10 = PlayerPrefs.GetInt("Player_Ach10", 0) == 1;
	}

	// The distance is whatever the active motor has covered; it holds still while the cart waits.
	void Update ()
	{
		if (controller.motor)
			distanceTravelled = (int)controller.motor.fCDistance;
	}

	/// <summary>
	/// The distance travelled times the multiplier, e.g. 340 with a multiplier of 6 scores 2040.
	/// </summary>
	public static int CalculateScore ()
	{
		score = distanceTravelled * Multiplier;
		return score;
	}

	public static void SetAllToZero ()
	{
		zombieSpawned = zombieKilled = 0;
		coinsSpawned = coinsCollected = 0;
		collectiblesSpawned = collectibles = 0;
		distanceTravelled = hits = score = 0;
	}
}

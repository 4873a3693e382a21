using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Player health. Start reads CharacterScript2 from transform.parent, so this must sit on a child
/// of the object carrying that component.
/// </summary>
public class CharacterHealth : MonoBehaviour 
{
	public GameOver gameOverRef;
	public GamePause pauseObject;
	public int maxHealth = 100;
	public int health;
	public int nHitLimit, nHitMax;
	public bool invincible = false;
	public bool dead=false;
	public bool visited=false;
	public GameObject damagePrefab;
	public GameObject zombieDeathSplat;
	public CharacterScript2 controller;
	public GameOver gameOverComponent;
	public ClickPlayAgain playAgainRef;

	CharacterScript2 main;
	bool GameContinued;
	int _tempKey;
	int randomChoiceForSound;

	public float __orignalSpeed;

	// Use this for initialization
	void Start () 
	{
		
		// Keeps the screen from dimming for the whole run, since tilt play may involve no touches
		// for long stretches.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		controller = transform.parent.GetComponent<CharacterScript2>();
		main = transform.parent.GetComponent<CharacterScript2>();
		//Initialize the hit counter for given number of hits to max value
		nHitLimit = nHitMax;
	}
	/// <summary>
	/// Raises the damage event.
	/// </summary>
	/// <param name="amount">Amount.</param>
	public void OnDamage( int amount )
	{
		// A dead player takes no more hits, so the coins, the game over and the speed kept for a
		// continue happen once a death.
		if(dead)
			return;

		// This is set before the invincible and negative checks, so every hit on a living player refreshes it.
		// DeathDelay sets it again just before zeroing the speed.
		__orignalSpeed = main.motor.SpeedFwd;

		if(invincible)
		{
			return; 
		}

		// Negative amounts are ignored. Zero still passes and picks a damage sound.
		if( amount < 0 )
			return;

		health -= amount;

		//Generate random number for randomised zmobie funny sounds.
		randomChoiceForSound = Random.Range(0,2);
		if(randomChoiceForSound == 0){
			SoundManager.dialogCurrState = DialogSoundTypes.Damage1;
		}else{
			SoundManager.dialogCurrState = DialogSoundTypes.Damage2;
		}

		if (health <= 0)
		{
			dead=true;
			SoundManager.dialogCurrState = DialogSoundTypes.GameOver;	

			int highScore = GameScore.CalculateScore();
			// The best score is written only when strictly greater than the stored one, and the
			// Sealed and Posted flags are cleared with it.
			if(highScore > PlayerPrefs.GetInt("C_HIGHSCORE",0)){
				PlayerPrefs.SetInt("C_HIGHSCORE", highScore);
				PlayerPrefs.SetInt("Sealed", 0); PlayerPrefs.SetInt("Posted", 0); 	
			}

			int currentCoins = PlayerPrefs.GetInt("C_COINS",0); // get previous coins count
			currentCoins += GameScore.coinsCollected;			// increment by coins collected
			// Each kill counts as one coin on top of the coins picked up.
			currentCoins += GameScore.zombieKilled;				// and by kills collected
			PlayerPrefs.SetInt("C_COINS", currentCoins);		// and set them back;
			PlayerPrefs.SetInt("Sealed", 0); PlayerPrefs.SetInt("Posted", 0); 

			GameScore.CalculateScore();

			// Game is not in continued state
			GameContinued = false;

			// Enable game over reference
			gameOverRef.EnableGameOver();

			// Delete existing creeps once player dies
			main.DeleteExistingCreeps();

			// Delete existing obstacles once player dies
			main.DeleteExistingObstacles();

			// Disable the ccontroller
			controller.motor.enabled = false;
			// Comparing if controller not null, start game over coroutine
			if(controller != null)
				StartCoroutine("DeathDelay");
		}
		else
		{
			// For example, with maxHealth 100 and fHealthLimit 0.6, health of 60 or more resets
			// the ramp and sets bounds of 20 and 7 from fFwdSpeed 10. Below 60 the speed is left
			// alone.
			if(health >= maxHealth * controller.aPhases[controller.nCurPhase].fHealthLimit)
			{
				// Clearing these statics restarts CharacterMovement's timed speed ramp from the
				// phase base speed.
				CharacterMovement.nHitTimer = 0;
				CharacterMovement.fTimerCount = 0.0f;
				controller.motor.SpeedFwdTmp = controller.aPhases[controller.nCurPhase].fFwdSpeed;
				controller.motor.SpeedFwdLimitUp = controller.motor.SpeedFwdTmp * 2.0f;
				controller.motor.SpeedFwdLimitDown = controller.motor.SpeedFwdTmp * 0.7f;

				GameScore.hits++;
			}
		}


	}

	/// <summary>
	/// The speed is stored before it is zeroed, so ContinueGame can bring back the pre-death speed.
	/// </summary>
	IEnumerator DeathDelay()
	{
		// Storing the speed of player before death.
		__orignalSpeed = main.motor.SpeedFwd;

		// Make the player speed zero
		main.motor.SpeedFwd=0;

		// Play the death sound of player
		SoundManager.playerCurrState = PlayerSoundState.Dead;

		// Wait for 4000 MS 
		yield return new WaitForSeconds(4);       
	}

	//Method to be called in the plugin once the container has been shown
	public void ContinueGame()
	{
		_tempKey = PlayerPrefs.GetInt("C_KEY",0);
	
		// The motor is re-enabled whether or not a key is stored.
		controller.motor.enabled = true;

		Debug.Log(_tempKey);
		// One stored key buys one continue. With 0 or no stored key, nothing else happens.
		if(_tempKey > 0)
		{
			GameContinued = true;
			health = maxHealth;
			dead = false;
			nHitLimit = nHitMax;
			StaticVariables.bShowPauseMenu = false;
			if(GamePause.isPaused)
			{
				pauseObject.OnClick();
			}
			main.motor.SpeedFwd=__orignalSpeed;
			gameOverRef.DisableGameOver ();
			// The post-decrement value is both kept and saved, e.g. C_KEY 3 becomes 2.
			PlayerPrefs.SetInt("C_KEY",_tempKey-=1);
		}

	}
}

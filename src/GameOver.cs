using UnityEngine;

/// <summary>
/// Shows the game-over menu at a death, with its continue dialog, and hides it for a continued run, which
/// goes on in a lane the track has.
/// </summary>
public class GameOver : MonoBehaviour
{
	public GameObject gameOverMenu;			// GameOverMenuRoot
	public GameObject continueDialog;		// Holds the continue key button; hides itself after 3 s unless clicked
	public CaptureScreenshot screenshot;
	public Post2Server poster;
	public CharacterScript2 controller;

	public void EnableGameOver ()
	{
		// Cleared before the dialog shows, so DisableContinueDialog sees a fresh death.
		StaticVariables.bContinueKeyClicked = false;
		gameOverMenu.SetActive(true);
		continueDialog.SetActive(true);
		SoundManager.bgmCurrState = BGMSoundTypes.GameOver;
		SoundManager.bPlaySoundOnce = false;

		screenshot.CaptureScreenShot();
		poster.StartPosting();
	}

	public void DisableGameOver ()
	{
		gameOverMenu.SetActive(false);
		controller.StepToOpenLane();
		SoundManager.bgmCurrState = BGMSoundTypes.InGame;
		SoundManager.bPlaySoundOnce = false;
	}
}

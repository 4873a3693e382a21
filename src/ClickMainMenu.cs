/*
 * Returns from play to the sd2 scene: it zeroes the score, calls the controller's AppQuit,
 * destroys the controller's object, then loads sd2.
 */
using UnityEngine;
using System.Collections;

public class ClickMainMenu : MonoBehaviour 
{
	public GameOverMenu gameOverRef;
	public GamePause pauseRef;
	public CharacterScript2 controller;
	// Use this for initialization
	void Start () 
    {
	}

	public bool OnClick()
	{
        GameScore.SetAllToZero();
        controller.AppQuit();
        Destroy(controller.gameObject);

		Application.LoadLevel("sd2");
        // The flag is static, so it survives the scene load, and GameStartManager then quits on
        // Escape.
        StaticVariables.bExitOnEscape = true;
		return true;
	}

	IEnumerator LoadingLevel()
	{		
		gameOverRef.showLoadingText = true;
		yield return new WaitForSeconds(0.01f);
		Application.LoadLevelAsync("sd2");

	}
}

/*
 * Reloads the sd2 scene asynchronously on click and raises the static bPlayAgain flag, which Start
 * clears again when this component starts.
 */
using UnityEngine;
using System.Collections;

public class ClickPlayAgain : MonoBehaviour 
{
	public GameOverMenu gameOverRef;
	public GamePause pauseRef;
	public CutsceneManager cutsceneRef;
	public static bool bPlayAgain;
	
	// Use this for initialization
	void Start () 
    {
		gameOverRef = GameObject.Find("GameOverMenuRoot").GetComponent<GameOverMenu>();
		bPlayAgain = false;
	}

	public bool OnClick()
	{
        // Frees assets that are no longer referenced before the new scene loads.
        Resources.UnloadUnusedAssets();
		Application.LoadLevelAsync("sd2"); 
		bPlayAgain = true;

        return true;

	}

	IEnumerator LoadingLevel()
	{
		while (Application.isLoadingLevel)
		{
			yield return new WaitForSeconds(0.01f);
		}
		

	}

}

using UnityEngine;
using System.Collections;

/// <summary>
/// Starts the run from the main menu. A scene loaded by ClickPlayAgain starts it on its own.
/// </summary>
public class CutsceneManager : MonoBehaviour
{
	public GameObject mainMenuWindow, startCutScene, cutsceneMainMenu;
	public GameObject HUD;
	public CharacterScript2 controller;		// The cart waits inactive until the run starts

	bool bPlayAgain;

	void Awake ()
	{
		// Read here, before ClickPlayAgain.Start can clear it.
		bPlayAgain = ClickPlayAgain.bPlayAgain;
		StaticVariables.bExitOnEscape = true;
		SoundManager.bgmCurrState = BGMSoundTypes.Opening;
		SoundManager.bPlaySoundOnce = false;
	}

	void Start ()
	{
		if (bPlayAgain)
			StartCoroutine(PlayAgain());
	}

	// One frame later, once GameStartManager.Start has hidden the HUD.
	IEnumerator PlayAgain ()
	{
		yield return null;
		OnPlayClick();
	}

	public void OnPlayClick ()
	{
		mainMenuWindow.SetActive(false);
		startCutScene.SetActive(false);
		cutsceneMainMenu.SetActive(false);
		HUD.SetActive(true);

		StaticVariables.bExitOnEscape = false;
		StaticVariables.takeMotorInput = true;
		StaticVariables.alreadyInSpeedMove = false;
		StaticVariables.speedAfterSppedMoves = false;
		SoundManager.bgmCurrState = BGMSoundTypes.InGame;
		SoundManager.bPlaySoundOnce = false;
		SoundManager.dialogCurrState = DialogSoundTypes.GameStart;

		controller.gameObject.SetActive(true);
	}
}

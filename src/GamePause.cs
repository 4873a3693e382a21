using UnityEngine;

/// <summary>
/// Each click toggles the pause. The pause menu shows only while paused and only when
/// StaticVariables.bShowPauseMenu is set; Escape and a continue clear that flag before their click.
/// </summary>
public class GamePause : MonoBehaviour
{
	public GameObject pauseMenu;
	public static bool isPaused;

	public void OnClick ()
	{
		isPaused = !isPaused;
		Time.timeScale = isPaused ? 0.0f : 1.0f;
		pauseMenu.SetActive(isPaused && StaticVariables.bShowPauseMenu);
	}
}

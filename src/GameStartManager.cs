/*
 * Sets up the menu scene on start: portrait orientation, a 0.65 aspect on the menu camera, a call
 * to the pause button's OnClick when GamePause.isPaused is set, and a hidden HUD. Escape then
 * quits when bExitOnEscape is set, and otherwise calls the pause button.
 */
using UnityEngine;

public class GameStartManager : MonoBehaviour 
{
	public GamePause pauseObj;
	public Camera MainMenuCamera;
	public GameObject HUD;

	// Use this for initialization
	void Start () 
    {
		Screen.orientation = ScreenOrientation.Portrait;
		MainMenuCamera.aspect = .65f;

		if(GamePause.isPaused)
		{
			pauseObj.OnClick();

		}
		HUD.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
	if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (StaticVariables.bExitOnEscape)
            {
                Application.Quit();
            }
            else
            {
                StaticVariables.bShowPauseMenu = false;
                pauseObj.OnClick();
            }
            // Runs after either branch, so bShowPauseMenu ends true even after being cleared for
            // the OnClick call.
            StaticVariables.bShowPauseMenu = true;
        }
	
	}
}

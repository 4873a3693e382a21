/*
 * Passes the Play button click on to CutsceneManager.OnPlayClick.
 */
using UnityEngine;

public class ClickPlay : MonoBehaviour {

    public CutsceneManager cutsceneManagerRef;
	
    void OnClick()
    {
        cutsceneManagerRef.OnPlayClick();
    }
}

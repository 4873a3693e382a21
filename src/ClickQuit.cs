/*
 * Quits the application on click. Application.Quit is ignored in the editor.
 */
using UnityEngine;

public class ClickQuit : MonoBehaviour {

	void OnClick()
    {
        Application.Quit();
    }
}

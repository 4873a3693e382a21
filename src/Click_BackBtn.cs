/*
 * Returns to the main menu. It hides this button's parent, the game-over menu and the cutscene,
 * and re-enables the start cutscene and its main menu.
 */
using UnityEngine;

public class Click_BackBtn : MonoBehaviour {

    public GameObject mainMenuWindow, gameOverMenu, cutScene, startCutScene, cutsceneMainMenu;

    void OnClick()
    {
        mainMenuWindow.SetActive(true);
        transform.parent.gameObject.SetActive(false);
        gameOverMenu.SetActive(false);
        cutScene.SetActive(false);
        startCutScene.SetActive(true);
        cutsceneMainMenu.SetActive(true);
    }
}

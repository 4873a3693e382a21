/*
 * Slides this button's parent out to newTransformLeft while the main menu slides back to
 * masterTransform, both over half a second.
 */
using UnityEngine;

public class ClickFriendsBack : MonoBehaviour {

    public GameObject mainMenuWindow;
    public Transform newTransformLeft;
    public Transform masterTransform;

    void OnClick()
    {
        TweenTransform.Begin(transform.parent.gameObject, 0.5f, newTransformLeft);
        TweenTransform.Begin(mainMenuWindow, 0.5f, masterTransform);
    }
}

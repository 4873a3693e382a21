using UnityEngine;

public class ClickFriendsBtn : MonoBehaviour {

    public Transform newTransform;
    public GameObject friendsMenuRef;
    public Transform masterTransform;
    public GameObject fbProfileWindowRef;

    void OnClick()
    {
        // Nothing happens if FB_ID_EXIST was never saved.
        if (PlayerPrefs.HasKey("FB_ID_EXIST")) {
            // A positive FB_ID_EXIST opens the profile window; zero or below opens the friends menu.
            // Both slide in over 0.2 seconds.
            if (PlayerPrefs.GetInt("FB_ID_EXIST") > 0) {
                TweenTransform.Begin(transform.parent.gameObject, 0.2f, newTransform);
                TweenTransform.Begin(fbProfileWindowRef, 0.2f, masterTransform);
                fbProfileWindowRef.SetActive(true);
            } else {
                TweenTransform.Begin(transform.parent.gameObject, 0.2f, newTransform);
                TweenTransform.Begin(friendsMenuRef, 0.2f, masterTransform);
                friendsMenuRef.SetActive(true);

            }
        }
    }
}

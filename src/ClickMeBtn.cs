/*
 * Opens the profile view. The name comes from C_NAME, or Guest if missing, and the score from
 * C_HIGHSCORE, or 0 if missing.
 */
using UnityEngine;

public class ClickMeBtn : MonoBehaviour {
	
    public GameObject inventoryRef;
    public UILabel ProfileName, ProfileScore;
    public SetCoinStats updateCoins;

    void OnClick()
    {
        updateCoins.setCoins();
        ProfileName.text = PlayerPrefs.GetString("C_NAME","Guest");
        // A high score of 1200 shows as Score    1200.
        ProfileScore.text = "Score    " + PlayerPrefs.GetInt("C_HIGHSCORE",0);
        inventoryRef.SetActive(true);
        transform.parent.gameObject.SetActive(false);
    }
}

/*
 * On click, exchanges banked zombie heads for 500 coins, or shows a popup when there are too few.
 */
using UnityEngine;

public class RedeemCoins : MonoBehaviour {

    public GameObject redeemPopup;
    public SetCoinStats updateCoins;

    void OnClick()
    {
        // Needs 26 or more heads. All of them are spent, so 30 heads also give just 500 coins.
        if (PlayerPrefs.GetInt("C_ZOMBIEHEAD", 0) > 25)
        {
            int _temp = PlayerPrefs.GetInt("C_COINS", 0);
            _temp = _temp + 500;
            PlayerPrefs.SetInt("C_COINS", _temp);
            PlayerPrefs.SetInt("C_ZOMBIEHEAD", 0);
            // Clearing Sealed lets Post2Server.StartPosting upload again.
            PlayerPrefs.SetInt("Sealed", 0);
            PlayerPrefs.SetInt("Posted", 0);
            updateCoins.setCoins();
        }
        else
        {
            redeemPopup.SetActive(true);
        }   
    }

}

/*
 * Buys a bed once with coins, both kept in PlayerPrefs. C_COINS holds the balance, and BedPrefName
 * holds 1 once the bed is owned and 0 or nothing before that. Start and a repeat click both show
 * the purchased texture and disable the collider, so the button can't be clicked again.
 */
using UnityEngine;

public class ClickBuyBeds : MonoBehaviour {

    public Texture purchasedTexture;
    public UITexture btnTexture;
    public GameObject messageBoxPanel;
    public SetCoinStats updateCoins;

    public int PriceInCoins;
    public string BedPrefName;

    int _tempCoins;

    void Start() {
        btnTexture = GetComponent<UITexture>();
        if (PlayerPrefs.GetInt(BedPrefName,0) == 1) {
            btnTexture.mainTexture = purchasedTexture;
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    void OnClick()
    {
        _tempCoins = PlayerPrefs.GetInt("C_COINS",0);

        if (PlayerPrefs.GetInt(BedPrefName,0) == 0) {

            // An exact balance is enough: 100 coins buys a bed priced 100 and leaves 0.
            if (_tempCoins >= PriceInCoins) {
                PlayerPrefs.SetInt("C_COINS",_tempCoins - PriceInCoins);
                PlayerPrefs.SetInt(BedPrefName, 1);
                // Refreshes the coin display after the new balance has been stored.
                updateCoins.setCoins();
                btnTexture.mainTexture = purchasedTexture;
                gameObject.GetComponent<BoxCollider>().enabled = false;
            } else {
                messageBoxPanel.GetComponent<MessagePanelController>().ShowMessageBox("Oops! Do not have enough coins.");
            }
        } 
        else if (PlayerPrefs.GetInt(BedPrefName, 0) == 1)
        {
            // Reached only if the bed became owned after Start ran. Stored values other than 0 or
            // 1 do nothing.
            messageBoxPanel.GetComponent<MessagePanelController>().ShowMessageBox("Already Purchased.");
            btnTexture.mainTexture = purchasedTexture;
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}

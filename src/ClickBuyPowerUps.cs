/*
 * Buys one unit of a power-up on each click, with no limit. It subtracts PriceInCoins from C_COINS
 * and adds one to the count stored under PowerupPrefName.
 */
using UnityEngine;

public class ClickBuyPowerUps : MonoBehaviour {

    public Texture purchasedTexture;
    public UITexture btnTexture;
    public GameObject messageBoxPanel;

    public int PriceInCoins;
    public string PowerupPrefName;

    int _tempCoins, _tempPowerUp;

    public SetCoinStats updateCoins;
    public UILabel PowerUpQuantity;

    void Start() {
    }

    void OnClick()
    {
        _tempCoins = PlayerPrefs.GetInt("C_COINS",0);
        _tempPowerUp = PlayerPrefs.GetInt(PowerupPrefName,0);

            // With 300 coins, a price of 250 and a count of 2, the coins become 50, the count
            // becomes 3, and the label shows 3.
            if (_tempCoins >= PriceInCoins) {
                PlayerPrefs.SetInt("C_COINS",_tempCoins - PriceInCoins);
                PlayerPrefs.SetInt(PowerupPrefName, _tempPowerUp + 1);
                PowerUpQuantity.text = PlayerPrefs.GetInt(PowerupPrefName,0).ToString();
                updateCoins.setCoins();
                // Every purchase also sets the Sealed and Posted keys to 0.
                PlayerPrefs.SetInt("Sealed",0);
                PlayerPrefs.SetInt("Posted",0);
            } else {
                messageBoxPanel.GetComponent<MessagePanelController>().ShowMessageBox("Oops! Do not have enough coins.");
            }
    }
}

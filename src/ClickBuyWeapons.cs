using UnityEngine;

/// <summary>
/// Buys a gun once with coins. Same flow as ClickBuyBeds, plus the Sealed and Posted reset and a z shift for
/// owned guns.
/// </summary>
public class ClickBuyWeapons : MonoBehaviour {

    public GameObject messageBoxPanel;
    public Texture purchasedTexture;
    public UITexture btnTexture;
    public Vector3 dummyPosition;
    public SetCoinStats updateCoins;

    public int PriceInCoins;
    public string GunPrefName;

    int _tempCoins;

    void Start() {
        btnTexture = GetComponent<UITexture>();

        // GetInt without a default returns 0 for a missing key, so an unset gun reads as not
        // owned.
        if (PlayerPrefs.GetInt(GunPrefName) == 1) {
            btnTexture.mainTexture = purchasedTexture;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            // Owned guns move to local z 0.55 and keep their x and y.
            dummyPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0.55f);
            transform.localPosition = dummyPosition;
        }
    }

    void OnClick()
    {
        _tempCoins = PlayerPrefs.GetInt("C_COINS", 0);

        if (PlayerPrefs.GetInt(GunPrefName) == 0) {

            if (_tempCoins >= PriceInCoins) {
                PlayerPrefs.SetInt("C_COINS", _tempCoins - PriceInCoins);
                PlayerPrefs.SetInt(GunPrefName, 1);
                updateCoins.setCoins();
                // Sealed and Posted are set to 0 on every gun purchase, as ClickBuyPowerUps also does.
                PlayerPrefs.SetInt("Sealed", 0);
                PlayerPrefs.SetInt("Posted", 0);
                btnTexture.mainTexture = purchasedTexture;
                gameObject.GetComponent<BoxCollider>().enabled = false;
            } else {
                messageBoxPanel.GetComponent<MessagePanelController>().ShowMessageBox("Oops! Do not have enough coins.");
            }
        }
        else if (PlayerPrefs.GetInt(GunPrefName, 0) == 1)
        {
            messageBoxPanel.GetComponent<MessagePanelController>().ShowMessageBox("Already Purchased.");
            btnTexture.mainTexture = purchasedTexture;
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}

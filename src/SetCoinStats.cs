/*
 * Refreshes UI labels from PlayerPrefs: setCoins copies one stored count into every coin label,
 * and setPowerUps fills four power-up labels.
 */
using System.Collections;
using UnityEngine;

public class SetCoinStats : MonoBehaviour
{
    public UILabel[] CoinLabelRef;
    public UILabel[] PowerUpRefArray;
    private string tempCoins;
    public string powerUppref;

    private void Start()
    {
    }

    public void setCoins()
    {
        // A coroutine runs up to its first yield inside StartCoroutine, so the labels are updated
        // before this call returns.
        StartCoroutine("ThreadSetCoin");
    }

    public void setPowerUps()
    {
        StartCoroutine("ThreadSetPowerUp");
    }

    private IEnumerator ThreadSetCoin()
    {
        // The key is powerUppref, not a fixed coin key, so it must be set in the Inspector; a
        // missing pref shows 0.
        tempCoins = PlayerPrefs.GetInt(powerUppref, 0).ToString();

        foreach (UILabel coinslabel in CoinLabelRef)
        {
            coinslabel.text = tempCoins;
        }

        yield return null;
    }

    private IEnumerator ThreadSetPowerUp()
    {
        // The index order is health, key, speed move, cage, so the array needs at least four
        // labels.
        PowerUpRefArray[0].text = PlayerPrefs.GetInt("C_HEALTH", 0).ToString();
        PowerUpRefArray[1].text = PlayerPrefs.GetInt("C_KEY", 0).ToString();
        PowerUpRefArray[2].text = PlayerPrefs.GetInt("C_SPEEDMOVE", 0).ToString();
        PowerUpRefArray[3].text = PlayerPrefs.GetInt("C_CAGE", 0).ToString();
        yield return null;
    }
}

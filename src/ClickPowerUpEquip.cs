/*
 * Shows the power-up button and its glow only when at least one health, speed-move or cage
 * power-up is saved, and toggles the power-ups panel on each click.
 */
using UnityEngine;

public class ClickPowerUpEquip : MonoBehaviour
{
    public GameObject powerupsPanel;
    public bool bSHowPanel;
    public GameObject powerUpBtnGlow;

    // Use this for initialization
    void Start()
    {
        // Missing counts read as 0, so the button stays hidden and unclickable until one is saved.
        if (PlayerPrefs.GetInt("C_HEALTH", 0) > 0 || PlayerPrefs.GetInt("C_SPEEDMOVE", 0) > 0 || PlayerPrefs.GetInt("C_CAGE", 0) > 0)
        {
            GetComponent<BoxCollider>().enabled = true;
            GetComponent<UITexture>().enabled = true;
            powerUpBtnGlow.SetActive(true);
        }
        else
        {
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<UITexture>().enabled = false;
            powerUpBtnGlow.SetActive(false);
        }
    }

    public void OnClick()
    {
        bSHowPanel = !bSHowPanel;
        if (bSHowPanel)
        {
            powerupsPanel.SetActive(true);

        }
        else
        {
            powerupsPanel.SetActive(false);
        }
        // Keeps the flag equal to the panel's actual active state after the toggle.
        bSHowPanel = powerupsPanel.activeSelf;
    }
}

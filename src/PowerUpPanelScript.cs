/*
 * Each time it is enabled, shows only the power-up buttons whose saved counts are above zero, and
 * hides itself when none are.
 */
using UnityEngine;

public class PowerUpPanelScript : MonoBehaviour {
    public GameObject HealthPowerUp;
    public GameObject SharkCagePowerUp;
    public GameObject SpeedMovesPowerUp;
    public CharacterScript2 controller;
    public ModeButtonScript SpeedMovesButton;

    void OnEnable()
    {
        int activePowerups = 0;
        // Hiding all three first clears what the previous enable left showing.
        HealthPowerUp.SetActive(false);
        SharkCagePowerUp.SetActive(false);
        SpeedMovesPowerUp.SetActive(false);
        if(PlayerPrefs.GetInt("C_HEALTH",0)>0)
        {
            HealthPowerUp.SetActive(true);
            activePowerups++;
        }
        if(PlayerPrefs.GetInt("C_CAGE",0)>0)
        {
            SharkCagePowerUp.SetActive(true);
            activePowerups++;
        }
        if(PlayerPrefs.GetInt("C_SPEEDMOVE",0)>0)
        {
            SpeedMovesPowerUp.SetActive(true);
            activePowerups++;
        }
        // For example, counts of 0, 0 and 0 leave activePowerups at 0, so the panel turns itself
        // off; the check runs again on the next enable.
        if(activePowerups==0)
        {
            this.gameObject.SetActive(false);
        }
    }
}

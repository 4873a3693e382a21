/*
 * Spends one saved power-up of this button's type and applies it through the PowerUpPanelScript on
 * the parent. Health refills the controller's health to its maximum, a speed move fires the
 * panel's speed-moves button, and a cage spawns bladesOfGlory on the controller. Each branch sets
 * the sound state, and every click then toggles the power-ups panel through ClickPowerUpEquip.
 */
using UnityEngine;

public class EquipPowerUp : MonoBehaviour
{
    public PowerupsTypes currType;
    public GameObject powerUpBtn;

    void OnClick()
    {
        if (currType == PowerupsTypes.Health)
        {
            // Counts live in PlayerPrefs, so 3 saved health becomes 2.
            int healthRemaining = PlayerPrefs.GetInt("C_HEALTH", 0);
            PlayerPrefs.SetInt("C_HEALTH", healthRemaining - 1);
            PlayerPrefs.SetInt("Sealed", 0);
            PlayerPrefs.SetInt("Posted", 0);
            this.transform.parent.GetComponent<PowerUpPanelScript>().controller.healthRef.health = this.transform.parent.GetComponent<PowerUpPanelScript>().controller.healthRef.maxHealth;
            SoundManager.powerupCurrState = PowerupSoundTypes.Health;
        }
        else if(currType == PowerupsTypes.SpeedMoves)
        {
            // While a speed move is already running nothing is spent, though the panel still
            // toggles below.
            if (!StaticVariables.alreadyInSpeedMove)
            {
                int speedMove = PlayerPrefs.GetInt("C_SPEEDMOVE", 0);
                PlayerPrefs.SetInt("C_SPEEDMOVE", speedMove - 1);
                PlayerPrefs.SetInt("Sealed", 0);
                PlayerPrefs.SetInt("Posted", 0);
                this.transform.parent.GetComponent<PowerUpPanelScript>().SpeedMovesButton.OnClick();
                StaticVariables.alreadyInSpeedMove = true;
                SoundManager.powerupCurrState = PowerupSoundTypes.SpeedMoves;
            }
        }
        else if(currType == PowerupsTypes.Cage)
        {
            int cagePowerupRemaining = PlayerPrefs.GetInt("C_CAGE", 0);
            PlayerPrefs.SetInt("C_CAGE", cagePowerupRemaining - 1);
            PlayerPrefs.SetInt("Sealed", 0);
            PlayerPrefs.SetInt("Posted", 0);
            GameObject bladesObj = (GameObject)Instantiate(this.transform.parent.GetComponent<PowerUpPanelScript>().controller.bladesOfGlory, this.transform.parent.GetComponent<PowerUpPanelScript>().controller.transform.position, Quaternion.identity);
            // Parenting the blades to the controller makes them follow its position.
            bladesObj.transform.parent = this.transform.parent.GetComponent<PowerUpPanelScript>().controller.transform;
            SoundManager.powerupCurrState = PowerupSoundTypes.BladesOfGlory;
        }

        // The panel is open when this is clicked, so the toggle closes it.
        powerUpBtn.GetComponent<ClickPowerUpEquip>().OnClick();

    }
}

using UnityEngine;

/// <summary>
/// Shows the run on the HUD: score, coins and health, the speed-moves slider while that mode
/// runs, and the damage flash whenever the player loses health.
/// </summary>
public class HUDUpdation : MonoBehaviour
{
	public GameObject AchievementUnlockedPanel;		// Carries the AchievementPanel
	public GameObject CageSliderReference;			// Carries the UISlider BladesOfGlory drives
	public UILabel scoreLabel;
	public UILabel coinsLabel;
	public UILabel healthLabel;
	public UISlider speedProgressSlider;
	public FadeTexture damageFlash;
	public CharacterHealth playerHealth;

	public static bool damageHit;					// Set at a hit, cleared by FadeTexture when the flash has faded
	public static bool bShowSpeedProgressSlider;
	public static float fModeTimeHUD;
	public static float fSpeedMovesTimeHUD;

	int lastHealth;

	void Start ()
	{
		damageHit = false;
		bShowSpeedProgressSlider = false;
		fModeTimeHUD = fSpeedMovesTimeHUD = 0f;
		lastHealth = playerHealth.health;
	}

	void Update ()
	{
		scoreLabel.text = GameScore.CalculateScore().ToString();
		coinsLabel.text = GameScore.coinsCollected.ToString();
		healthLabel.text = playerHealth.health.ToString();

		// The slider empties as the speed moves run out, e.g. 0.25 after 9 s of 12.
		speedProgressSlider.gameObject.SetActive(bShowSpeedProgressSlider);
		if (bShowSpeedProgressSlider && fSpeedMovesTimeHUD > 0f)
			speedProgressSlider.sliderValue = 1.0f - fModeTimeHUD / fSpeedMovesTimeHUD;

		if (playerHealth.health < lastHealth && !damageHit)
		{
			damageHit = true;
			damageFlash.fadingTexture.enabled = true;
			damageFlash.gameObject.SetActive(true);
		}
		lastHealth = playerHealth.health;
	}
}

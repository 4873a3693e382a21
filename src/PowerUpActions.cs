/*
 * Applies a pickup's effect when a collider tagged "Cart" enters its trigger, choosing the effect
 * by this object's own tag.
 */
using UnityEngine;

public class PowerUpActions : MonoBehaviour {
	private CharacterScript2 reference;
	private GameObject temp;


	void OnTriggerEnter(Collider collider)
	{
		
		if(collider.CompareTag("Cart"))
		{
			// Every pickup except a zombie head counts toward GameScore.collectibles, including
			// tags that match no branch below.
			if(this.tag != "ZombieHead") GameScore.collectibles++;
			if (this.tag == "PowerUpBlades")
			{
				// The cart collider sits two levels below the object holding CharacterScript2 and
				// ModeButtonScript. The blades are parented to the cart's root so they travel with
				// it.
				reference = collider.transform.parent.parent.gameObject.GetComponent<CharacterScript2>();
				temp = (GameObject)Instantiate(reference.bladesOfGlory, collider.transform.root.position, Quaternion.identity); 
				temp.transform.parent = collider.transform.root;
				SoundManager.powerupCurrState = PowerupSoundTypes.BladesOfGlory;
			}
			else if(this.tag == "PowerUpSpeedMoves")
			{
				// The static flag stops a second speed pickup from calling OnClick again while the
				// mode is active.
				if(!StaticVariables.alreadyInSpeedMove)
				{
					collider.transform.parent.parent.gameObject.GetComponent<ModeButtonScript>().OnClick();
					StaticVariables.alreadyInSpeedMove = true;
					SoundManager.powerupCurrState = PowerupSoundTypes.SpeedMoves;
				}
			}
			else if(this.tag == "PowerUpContinue")
			{
				int _temp = PlayerPrefs.GetInt("C_KEY",0);
				PlayerPrefs.SetInt("C_KEY",++_temp);
				SoundManager.powerupCurrState = PowerupSoundTypes.ContinueKey;
			}
			else if(this.tag == "PowerUpHealth")
			{
				collider.transform.parent.GetComponent<CharacterHealth>().health =  collider.transform.parent.GetComponent<CharacterHealth>().maxHealth;
				SoundManager.powerupCurrState = PowerupSoundTypes.Health;
			}
            else if (this.tag == "ZombieHead")
            {
                // Zombie heads are banked in PlayerPrefs for RedeemCoins to exchange.
                int _temp = PlayerPrefs.GetInt("C_ZOMBIEHEAD", 0);
                PlayerPrefs.SetInt("C_ZOMBIEHEAD", ++_temp);
                Debug.Log(PlayerPrefs.GetInt("C_ZOMBIEHEAD", 0));
            }
		}
	}
	
}

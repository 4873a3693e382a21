using UnityEngine;

public class RotatingCoin : MonoBehaviour 
{
	public Animation animationRef;
	public float speed=2.0f;
	public GameObject coinPopup;
	
    void Update()
    {
        // Frame-rate independent spin of −90 × speed degrees per second about its own up axis,
        // which is −180 at the default speed.
        transform.RotateAround(transform.position,transform.up,Time.deltaTime * -90 *speed);
    }

	// Picked up by the cart: counts, sounds and hops as a popup where it stood.
	void OnTriggerEnter(Collider collider)
	{
		if(collider.CompareTag("Cart"))
		{
			GameScore.coinsCollected++;
			SoundManager.playerCurrState = PlayerSoundState.CoinPickup;
			Instantiate(coinPopup, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}

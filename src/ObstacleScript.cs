/*
 * Damages whatever enters the trigger by its parent's full current CharacterHealth value.
 */
using UnityEngine;

public class ObstacleScript : MonoBehaviour {
		
	void OnTriggerEnter(Collider col) {		
		CharacterHealth charHealth = col.transform.parent.gameObject.GetComponent<CharacterHealth>();
		
		if(charHealth) {
			charHealth.OnDamage(charHealth.health);
		}
	}
}

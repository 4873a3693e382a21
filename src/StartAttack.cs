/*
 * When a "Cart"-tagged collider enters this trigger during phase 2 or later and the parent creep
 * is alive, sets the creep's animation state to one of two attacks at random.
 */
using UnityEngine;

public class StartAttack : MonoBehaviour {

	void OnTriggerEnter (Collider collider)	{
		if (collider.transform.tag == "Cart") {
			// Requires the cart collider to sit two levels below the object holding
			// CharacterScript2.
			CharacterScript2 CParent = collider.transform.parent.parent.GetComponent<CharacterScript2>();
			Health health = transform.parent.GetComponent<Health>();

			if (CParent.nCurPhase >= 2 && health.dead != true)
			{
				// one of the two, baby
				int attack = Random.Range(0, 2);
				// The integer Random.Range excludes its upper bound, so attack is 0 or 1 with
				// equal odds.
				if (attack == 0)
					transform.parent.GetComponent<CreepStates>().currCreepAnimState = CreepAnimStates.Attack;
				else if (attack == 1) 
					transform.parent.GetComponent<CreepStates>().currCreepAnimState = CreepAnimStates.Attack2;
			}
		}
	}

}

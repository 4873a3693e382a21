using UnityEngine;

/// <summary>
/// Plays currCreepAnimState on the creep's Animation whenever it changes. An idle creep charges the
/// cart once it is within the phase's creepTriggerThreshold; an attack (set by StartAttack) hurts the
/// player once.
/// </summary>
public class CreepStates : MonoBehaviour
{
	public CreepAnimStates currCreepAnimState;
	public float chargeSpeed = 3.0f;
	public int attackDamage = 20;

	private CreepAnimStates playing;
	private CharacterScript2 cart;

	void Start ()
	{
		cart = GameObject.FindGameObjectWithTag("Cart").transform.root.GetComponent<CharacterScript2>();
		playing = currCreepAnimState;
		GetComponent<Animation>().Play(playing.ToString());
	}

	void Update ()
	{
		Vector3 toCart = cart.transform.position - transform.position;
		if (currCreepAnimState == CreepAnimStates.Idle && toCart.magnitude < cart.aPhases[cart.nCurPhase].creepTriggerThreshold)
		{
			currCreepAnimState = CreepAnimStates.Run;
			SoundManager.zombieCurrState = ZombieSoundState.Charging;
		}
		if (currCreepAnimState == CreepAnimStates.Run)
			transform.position += toCart.normalized * chargeSpeed * Time.deltaTime;

		if (currCreepAnimState != playing)
		{
			playing = currCreepAnimState;
			GetComponent<Animation>().Play(playing.ToString());
			if (playing == CreepAnimStates.Attack || playing == CreepAnimStates.Attack2)
				cart.healthRef.OnDamage(attackDamage);
		}
	}
}

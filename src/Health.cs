using UnityEngine;

/// <summary>
/// A creep's health. It dies once, at 0 or below: the kill counts, its death plays and it is removed
/// a second later.
/// </summary>
public class Health : MonoBehaviour
{
	public int health = 50;
	public bool dead = false;

	public void OnDamage (int amount)
	{
		if (dead)
			return;
		health -= amount;
		if (health <= 0)
		{
			dead = true;
			GameScore.zombieKilled++;
			SoundManager.zombieCurrState = ZombieSoundState.Death;
			GetComponent<CreepStates>().currCreepAnimState = CreepAnimStates.Death;
			Destroy(gameObject, 1.0f);
		}
	}
}

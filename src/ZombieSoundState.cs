/// <summary>
/// Values for SoundManager.zombieCurrState: CreepStates sets Charging as a creep charges, Health
/// sets Death at a kill.
/// </summary>
public enum ZombieSoundState
{
	Idle,
	Charging,
	Death,
	Explode,
	Explode1,
	Explode2,
	Explode3
}

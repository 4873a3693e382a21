/// <summary>
/// The creep's animation states; each is played by the clip of the same name on the creep's Animation.
/// </summary>
public enum CreepAnimStates
{
	Idle,
	Run,
	Attack,
	Attack2,
	Death,
	Explosion
}

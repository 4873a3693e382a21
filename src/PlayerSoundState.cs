/// <summary>
/// Player sound states, with Idle as value zero, the default.
/// </summary>
public enum PlayerSoundState
{
	Idle,
	GunFire,
	Dead,
	CoinPickup,
	Explosion
}

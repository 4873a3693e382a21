/// <summary>
/// Weapon sound values: None at zero, then seven weapon sounds.
/// </summary>
public enum WeaponSoundTypes
{
	None,
	Ak47,
	Colt,
	Crossbow,
	DoubleBarrel,
	Revolver,
	RPG,
	Shotgun
}

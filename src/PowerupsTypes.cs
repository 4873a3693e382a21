/// <summary>
/// Three power-up kinds, with Health as value zero, the default.
/// </summary>
public enum PowerupsTypes
{
	Health,
	SpeedMoves,
	Cage
}

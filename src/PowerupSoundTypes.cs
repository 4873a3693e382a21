/// <summary>
/// Power-up sound values: None at zero, then five named sounds.
/// </summary>
public enum PowerupSoundTypes
{
	None,
	Health,
	SpeedMoves,
	ContinueKey,
	BladesOfGlory,
	SharkCage
}

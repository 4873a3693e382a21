/// <summary>
/// Opening comes first, so the menu music is what plays until a run starts.
/// </summary>
public enum BGMSoundTypes
{
	Opening,
	InGame,
	GameOver
}

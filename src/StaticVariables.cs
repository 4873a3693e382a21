/// <summary>
/// Flags that scripts share across the run and across level loads.
/// </summary>
public class StaticVariables
{
	public static bool takeMotorInput = true;		// The motors follow the path only while set
	public static bool speedAfterSppedMoves = false;
	public static bool alreadyInSpeedMove = false;
	public static bool bShowPauseMenu = true;
	public static bool bExitOnEscape = true;		// Escape quits from the menu, pauses in a run
	public static bool bContinueKeyClicked = false;
	public static bool shouldPlaySounds = true;
}

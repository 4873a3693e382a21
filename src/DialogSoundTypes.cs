/// <summary>
/// Values for SoundManager.dialogCurrState; OnPlayClick sets GameStart as a run starts.
/// </summary>
public enum DialogSoundTypes
{
	None,
	Damage1,
	Damage2,
	ZombieHit1,
	ZombieHit2,
	GameStart,
	ObstacleDeath1,
	ObstacleDeath2,
	ObstacleDeath3,
	Swipe1,
	Swipe2,
	GameOver
}

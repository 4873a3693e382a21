/// <summary>
/// Each value is what the achievement adds to GameScore.Multiplier.
/// </summary>
public enum eAchievements
{
	eAch1 = 1,
	eAch5 = 5,
	eAch8 = 8
}

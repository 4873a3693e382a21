/// <summary>
/// Thresholds of one achievement, filled in by Achievements.Start.
/// </summary>
public struct AchievementConditions
{
	public int distance;
	public int kills;
	public int hits;
	public int collectibles;
}

/// <summary>
/// The ten daily challenge flags the missions panel ticks.
/// </summary>
public class DailyChallenges
{
	public static DailyChallenges playerDailyChallenges = new DailyChallenges();

	public bool bChallenge1, bChallenge2, bChallenge3, bChallenge4, bChallenge5,
				bChallenge6, bChallenge7, bChallenge8, bChallenge9, bChallenge10;
}

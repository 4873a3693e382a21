/// <summary>
/// Which achievements the player has earned; GameScore reads them back from "Player_Ach1" to "Player_Ach10".
/// </summary>
public class PlayerAchivements
{
	public bool bAch1, bAch2, bAch3, bAch4, bAch5, bAch6, bAch7, bAch8, bAch9, bAch10;
}

using UnityEngine;

/// <summary>
/// One difficulty phase. CharacterMovement and CharacterHealth read the active one through
/// controller.aPhases[controller.nCurPhase].
/// </summary>
public class cPhase
{
	public int nIndex;					// Current platform index (Opposed to arrayIndex in cCell)
	public int nDistanceThreshold;      // Current threshold for a player to cross
	/// <summary>
	/// The base speed. The running target is fFwdSpeed × (fTimerCount+1), e.g. 10 × 1.2 = 12.
	/// </summary>
	public float fFwdSpeed;				// Forward speed
	/// <summary>
	/// Rate, multiplied by Time.deltaTime, for easing toward SpeedFwdLimitUp, used on downhill cell
	/// types. A per-frame product of 1 or more jumps straight to the target, since Mathf.Lerp
	/// clamps.
	/// </summary>
	public float fFwdUpFactor;
	/// <summary>
	/// The same kind of rate, easing toward SpeedFwdLimitDown on uphill cell types.
	/// </summary>
	public float fFwdDownFactor;
	/// <summary>
	/// The same kind of rate, easing back to SpeedFwdTmp on level cells.
	/// </summary>
	public float fFwdTmpFactor;
	public int nObstacles;				// Number of obstacles on a current phase platform
	/// <summary>
	/// A fraction of maxHealth: 0.6 with 100 means damage leaving health at 60 or more resets the
	/// speed ramp.
	/// </summary>
	public float fHealthLimit;			// Health of player limit (lower limit)
	public int nZombieMax;				// Maximum number of zombies as per the current platform
	public int nZombieMin;				// Minimum number of zombies as per the current platform
	public int nSameWidthPlatfromRepetiton;
	public int nSameDirectionPlatfromRepetiton;
	public int nSamePlatfromRepetiton;
	public int nSamePlatfromRepetitonUp;
	public int nSamePlatfromRepetitonFwd;
	public int nSamePlatfromRepetitonDown;
	public int nCurIdx1Min;
	public int nCurIdx1Max;
	public int nCurIdx2Min;
	public int nCurIdx2Max;
	public int nCurIdx3Min;
	public int nCurIdx3Max;
	public float creepTriggerThreshold;

	/// <summary>
	/// This class stores the list of important stuff to be referred while playing the game.
	/// Following physics objects to be used from here
	/// </summary>
	/// <param name="Index">Index. (Current direction Index)</param>
	/// <param name="DistanceThreshold">Distance threshold.              (Current threshold platform index)</param>
	/// <param name="FwdSpeed">Fwd speed.                                (The forward movement speed)</param>
	/// <param name="FwdUpFactor">Fwd up factor.                         (Used only with up movements (middle, left or right))</param>
	/// <param name="FwdDownFactor">Fwd down factor.                     (Used only with down movements (middle, left, right))</param>
	/// <param name="FwdTmpFactor">Fwd tmp factor.</param>
	/// <param name="Obstacles">Obstacles.                               (Obstacles on the current platform)</param>
	/// <param name="HealthLimit">Health limit.</param>
	/// <param name="ZombieMax">Zombie max.                              (Maximum number of zombies for current platform)</param>
	/// <param name="ZombieMin">Zombie Minimum.                          (Minimum number of zombies for current platform)</param>
	/// <param name="SameWidthPlatfromRepetiton">Same width platfrom repetiton.</param>
	/// <param name="SameDirectionPlatfromRepetiton">Same direction platfrom repetiton.</param>
	/// <param name="SamePlatfromRepetiton">Same platfrom repetiton.</param>
	/// <param name="SamePlatfromRepetitonUp">Same platfrom repetiton up.</param>
	/// <param name="SamePlatfromRepetitonFwd">Same platfrom repetiton fwd.</param>
	/// <param name="SamePlatfromRepetitonDown">Same platfrom repetiton down.</param>
	/// <param name="CurIdx1Min">Current idx1 minimum.</param>
	/// <param name="CurIdx1Max">Current idx1 max.</param>
	/// <param name="CurIdx2Min">Current idx2 min.</param>
	/// <param name="CurIdx2Max">Current idx2 max.</param>
	/// <param name="CurIdx3Min">Current idx3 min.</param>
	/// <param name="CurIdx3Max">Current idx3 max.</param>
	/// <param name="TriggerThreshold">Trigger threshold.                 (Trigger threshold for the platform to cross)</param>
	public cPhase(int Index, int DistanceThreshold, 
				  float FwdSpeed, float FwdUpFactor, float FwdDownFactor, float FwdTmpFactor, 
				  int Obstacles, float HealthLimit, int ZombieMax, int ZombieMin, 
				  int SameWidthPlatfromRepetiton, int SameDirectionPlatfromRepetiton, int SamePlatfromRepetiton,
				  int SamePlatfromRepetitonUp, int SamePlatfromRepetitonFwd, int SamePlatfromRepetitonDown,
				  int CurIdx1Min, int CurIdx1Max, int CurIdx2Min, int CurIdx2Max, int CurIdx3Min, int CurIdx3Max, float TriggerThreshold)
	{
		// Arguments are purely positional, so swapping two of the same type compiles silently.
		// TriggerThreshold is stored in creepTriggerThreshold.
		nIndex = Index;
		nDistanceThreshold = DistanceThreshold;
		fFwdSpeed = FwdSpeed;
		fFwdUpFactor = FwdUpFactor;
		fFwdDownFactor = FwdDownFactor;
		fFwdTmpFactor = FwdTmpFactor;
		nObstacles = Obstacles;
		fHealthLimit = HealthLimit;
		nZombieMax = ZombieMax;
		nZombieMin = ZombieMin;
		nSameWidthPlatfromRepetiton = SameWidthPlatfromRepetiton;
		nSameDirectionPlatfromRepetiton = SameDirectionPlatfromRepetiton;
		nSamePlatfromRepetiton = SamePlatfromRepetiton;
		nSamePlatfromRepetitonUp = SamePlatfromRepetitonUp;
		nSamePlatfromRepetitonFwd = SamePlatfromRepetitonFwd;
		nSamePlatfromRepetitonDown = SamePlatfromRepetitonDown;
		nCurIdx1Min = CurIdx1Min;
		nCurIdx1Max = CurIdx1Max;
		nCurIdx2Min = CurIdx2Min;
		nCurIdx2Max = CurIdx2Max;
		nCurIdx3Min = CurIdx3Min;
		nCurIdx3Max = CurIdx3Max;
		creepTriggerThreshold = TriggerThreshold;
	}
}

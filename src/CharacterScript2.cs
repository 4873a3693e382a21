using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The cart. It holds the phases and lays the track ahead of the active motor: cells of five
/// waypoints a lane, their fMagDistance rising from 0 where the cart stands, each with its platform
/// and, on some, coins, a power-up, a zombie head or doors; a lane the next cell lacks is closed by a
/// wall. A passed cell is removed with everything it holds.
/// </summary>
public class CharacterScript2 : MonoBehaviour
{
	public List<cCell> aCells = new List<cCell>();	// Obstacles keeps this very list, so it is never replaced
	public cPhase[] aPhases;
	public int nCurPhase;

	public Motor motor;								// The active motor; ModeButtonScript swaps it
	public CreepPhase creepSpawn;
	public Camera mainCamera;
	public PlayerAttack WeaponPrefabRef;
	public Animation bedAnim;
	public GameObject HUD;
	public GameObject bed;							// Child with CharacterHealth and BedManagerScript
	public CharacterHealth healthRef;
	public GameObject bladesOfGlory;

	public GameObject cellPrefab, doorCellPrefab, coinPrefab;
	public float fCellLength = 5.0f, fLaneWidth = 1.0f, fSlopeHeight = 1.0f;
	public int nCellsAhead = 8;

	// Lane sets: three lanes, left two, right two, left, middle, right (lane bits: left 1, middle 2, right 4)
	static readonly int[] aLanes = { 7, 3, 6, 1, 2, 4 };
	static readonly int[] aWidth = { 3, 2, 2, 1, 1, 1 };
	static readonly eCellDirection[] aDir = { eCellDirection.eMiddle, eCellDirection.eLeft, eCellDirection.eRight, eCellDirection.eLeft, eCellDirection.eMiddle, eCellDirection.eRight };
	// First type of each orientation: 0 up, 1 level, 2 down
	static readonly int[] aTypeBase = { (int)eCelltype.eUp3, (int)eCelltype.eForward3, (int)eCelltype.eDown3 };

	Vector3 vNext;									// Where the next cell begins, on the middle lane at the cart's height
	float fNextDistance;
	int nGenPhase, nSet, nOrientation = 1, nSetRun = 4, nOrientationRun = 4, nPowerUpIn, nHeadIn, nDoorIn;

	void Awake ()
	{
		// Index, distance threshold, speed, up, down and level factors, obstacles, health limit, zombies max and min,
		// stretch lengths (width, direction, same, up, level, down), cells between power-ups, zombie heads and doors,
		// creep trigger distance
		aPhases = new cPhase[] {
			new cPhase(0, 300, 4.0f, 0.5f, 0.8f, 1.0f, 1, 0.6f, 2, 1, 4, 2, 3, 2, 6, 2, 6, 12, 10, 20, 3, 6, 6.0f),
			new cPhase(1, 800, 5.0f, 0.6f, 0.9f, 1.2f, 1, 0.6f, 3, 1, 4, 2, 3, 3, 5, 3, 8, 14, 10, 20, 4, 8, 7.0f),
			new cPhase(2, 1500, 6.0f, 0.7f, 1.0f, 1.4f, 2, 0.5f, 3, 2, 3, 2, 3, 3, 4, 3, 10, 16, 12, 24, 5, 10, 8.0f),
			new cPhase(3, int.MaxValue, 7.0f, 0.8f, 1.1f, 1.6f, 2, 0.5f, 4, 2, 3, 2, 3, 3, 4, 3, 12, 20, 12, 24, 6, 12, 9.0f)
		};
		motor = GetComponent<CharacterMovement>();
		healthRef = bed.GetComponent<CharacterHealth>();

		BedManagerScript beds = bed.GetComponent<BedManagerScript>();
		for (int i = 0; i < beds.bedObjects.Length; i++)
			beds.bedObjects[i].SetActive(i == PlayerPrefs.GetInt("PLAYER_ACTIVE_BED", 0));
		bedAnim = beds.bedAnimRef;

		// The cart stands on the first waypoint of the middle lane, a tenth into the first cell.
		vNext = transform.position - Vector3.forward * fCellLength * 0.1f;
		fNextDistance = -fCellLength * 0.1f;
		nPowerUpIn = aPhases[0].nCurIdx1Min;
		nHeadIn = aPhases[0].nCurIdx2Min;
		nDoorIn = aPhases[0].nCurIdx3Min;
		while (aCells.Count < nCellsAhead)
			AddCell();
	}

	// Keeps one cell behind the current one and nCellsAhead cells' length ahead of the motor.
	void Update ()
	{
		while (aCells[2].fMagDistance <= motor.fCDistance)
			RemoveCell();
		while (aCells[aCells.Count - 1].fMagDistance < motor.fCDistance + nCellsAhead * fCellLength)
			AddCell();
	}

	void AddCell ()
	{
		cPhase p = aPhases[nGenPhase];
		// Level stretches alternate with uphill or downhill ones; the full width with narrower stretches.
		if (nOrientationRun == 0)
		{
			nOrientation = nOrientation == 1 ? Random.Range(0, 2) * 2 : 1;
			nOrientationRun = Random.Range(1, 1 + (nOrientation == 0 ? p.nSamePlatfromRepetitonUp : nOrientation == 1 ? p.nSamePlatfromRepetitonFwd : p.nSamePlatfromRepetitonDown));
		}
		nOrientationRun--;
		if (nSetRun == 0)
		{
			nSet = nSet == 0 ? Random.Range(0, aLanes.Length) : 0;
			nSetRun = Random.Range(1, 1 + p.nSameWidthPlatfromRepetiton);
		}
		nSetRun--;

		cCell prev = aCells.Count > 0 ? aCells[aCells.Count - 1] : null;
		cCell cell = new cCell();
		Vector3 vEnd = vNext + new Vector3(0, (1 - nOrientation) * fSlopeHeight, fCellLength);
		cell.type = (eCelltype)(aTypeBase[nOrientation] + nSet + (nOrientation != 1 && nSet >= 3 ? Random.Range(0, 2) * 3 : 0));
		cell.dir = aDir[nSet];
		cell.cellTypeInfo["CellWidth"] = aWidth[nSet];
		cell.cellTypeInfo["CellOrientation"] = nOrientation;
		cell.cellTypeInfo["CellDirection"] = (int)cell.dir;
		cell.fMagDistance = fNextDistance;
		cell.phaseOfThisCell = nGenPhase;
		cell.fixedWaypointsL = Waypoints(vEnd, -1);
		cell.fixedWaypoints = Waypoints(vEnd, 0);
		cell.fixedWaypointsR = Waypoints(vEnd, 1);
		cell.vPos = Lane(cell, (aLanes[nSet] & 2) != 0 ? 0 : (aLanes[nSet] & 1) != 0 ? -1 : 1)[2];

		bool bDoor = --nDoorIn <= 0 && nOrientation == 1 && nSet == 0;
		if (bDoor)
			nDoorIn = Random.Range(p.nCurIdx3Min, p.nCurIdx3Max + 1);
		cell.obj = (GameObject)Instantiate(bDoor ? doorCellPrefab : cellPrefab, Vector3.Lerp(vNext, vEnd, 0.5f), Quaternion.LookRotation(vEnd - vNext));
		cell.obj.GetComponent<PlatformReference>().myCell = cell;
		if (bDoor)
			cell.Door = cell.obj;

		// The path of a lane ends at its last waypoint when the next cell lacks it: the wall stands there.
		for (int j = -1; prev != null && j <= 1; j++)
			if (Lane(prev, j) != null && Lane(cell, j) == null)
			{
				prev.AddedWallDoor = (GameObject)Instantiate(GetComponent<Obstacles>().obstaclesModels[0], Lane(prev, j)[4] + Vector3.down * 0.15f, Quaternion.identity);
				prev.AddedWallDoor.name = "Wall";
				prev.AddedWallDoor.transform.parent = prev.obj.transform;
			}

		if (Random.Range(0, 3) == 0)
		{
			int nLane;
			do nLane = Random.Range(-1, 2); while (Lane(cell, nLane) == null);
			for (int i = 0; i < cell.numberOfCoinsPerObstacle; i++)
				cell.coinsOnIndividualCell.Add((GameObject)Instantiate(coinPrefab, Vector3.Lerp(vNext, vEnd, (i + 0.5f) / cell.numberOfCoinsPerObstacle) + Vector3.right * nLane * fLaneWidth, Quaternion.identity));
			GameScore.coinsSpawned += cell.numberOfCoinsPerObstacle;
		}
		if (--nPowerUpIn <= 0)
		{
			GetComponent<PowerUpSpawn>().CreatePowerUp(cell);
			nPowerUpIn = Random.Range(p.nCurIdx1Min, p.nCurIdx1Max + 1);
		}
		else if (--nHeadIn <= 0)
		{
			GetComponent<SpawnZombieHead>().CreateZombieHead(cell);
			nHeadIn = Random.Range(p.nCurIdx2Min, p.nCurIdx2Max + 1);
		}

		fNextDistance += (vEnd - vNext).magnitude;
		// The cell holding the phase's threshold carries the notifier; removing the cell advances the phase.
		if (nGenPhase < aPhases.Length - 1 && fNextDistance > p.nDistanceThreshold)
		{
			GameObject notifier = new GameObject("PhaseNotifier");
			notifier.transform.parent = cell.obj.transform;
			notifier.AddComponent<PhaseNotifier>();
			nGenPhase++;
		}
		if (prev != null)
		{
			prev.sNeightbourF = cell;
			cell.sNeighbourB = prev;
		}
		vNext = vEnd;
		aCells.Add(cell);
	}

	// Five points along the new cell for a lane of the current set, or null when the set lacks it.
	Vector3[] Waypoints (Vector3 vEnd, int nLane)
	{
		if (((aLanes[nSet] >> (nLane + 1)) & 1) == 0)
			return null;
		Vector3[] points = new Vector3[5];
		for (int i = 0; i < 5; i++)
			points[i] = Vector3.Lerp(vNext, vEnd, (i + 0.5f) / 5) + Vector3.right * nLane * fLaneWidth;
		return points;
	}

	static Vector3[] Lane (cCell cell, int nLane)
	{
		return nLane < 0 ? cell.fixedWaypointsL : nLane > 0 ? cell.fixedWaypointsR : cell.fixedWaypoints;
	}

	// A run continued in a lane the next cell lacks steps to the nearest lane it has, as CharacterMovement's lane change does,
	// but at once: a glide at the walls' depth would run into the wall of a lane it crosses.
	public void StepToOpenLane ()
	{
		if (motor.nextPlatform == null || Lane(motor.nextPlatform, motor.nDirIdx) != null)
			return;
		int nLane = Lane(motor.nextPlatform, 0) != null ? 0 : Lane(motor.nextPlatform, -1) != null ? -1 : 1;
		motor.pRotY = Quaternion.AngleAxis(nLane < motor.nDirIdx ? -2.0f : 2.0f, Vector3.up);
		motor.nDirIdx = nLane;
		motor.currentWaypoints = nLane < 0 ? motor.limitedWaypointsL : nLane > 0 ? motor.limitedWaypointsR : motor.limitedWaypoints;
		motor.swipeP = new Vector3(motor.currentWaypoints[motor.curWayPIdx].x, transform.position.y, transform.position.z);
		transform.position = motor.swipeP;
		motor.bHoriz = true;
	}

	void RemoveCell ()
	{
		cCell cell = aCells[0];
		DestroyAll(cell.creepsOnIndividualCell);
		DestroyAll(cell.ObstaclesOnIndividualCell);
		DestroyAll(cell.coinsOnIndividualCell);
		Destroy(cell.powerUpOnThisCell);
		Destroy(cell.ZombieHeadOnThisCell);
		Destroy(cell.obj, cell.Door ? 0.9f : 0f);	// With its door, walls and PhaseNotifier; a door cell once AnimateDoors' 0.9 s close has run
		aCells.RemoveAt(0);
	}

	static void DestroyAll (List<GameObject> objects)
	{
		foreach (GameObject obj in objects)
			Destroy(obj);
		objects.Clear();
	}

	public void DeleteExistingCreeps ()
	{
		foreach (cCell cell in aCells)
			DestroyAll(cell.creepsOnIndividualCell);
	}

	public void DeleteExistingObstacles ()
	{
		foreach (cCell cell in aCells)
			DestroyAll(cell.ObstaclesOnIndividualCell);
	}

	/// <summary>
	/// Steps to the next phase (or back) and sets the motor to its speed, ramped as CharacterMovement ramps it.
	/// </summary>
	public void ChangePhase (bool bNext)
	{
		if (bNext && nCurPhase < aPhases.Length - 1)
			nCurPhase++;
		else if (!bNext && nCurPhase > 0)
			nCurPhase--;
		motor.SpeedFwdTmp = aPhases[nCurPhase].fFwdSpeed * (CharacterMovement.fTimerCount + 1);
		motor.SpeedFwdLimitUp = motor.SpeedFwdTmp * 2.0f;
		motor.SpeedFwdLimitDown = motor.SpeedFwdTmp * 0.5f;
	}

	// Leaving the run: the track goes with all it holds and the prefs are written.
	public void AppQuit ()
	{
		enabled = false;
		while (aCells.Count > 0)
			RemoveCell();
		PlayerPrefs.Save();
	}
}

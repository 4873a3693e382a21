using UnityEngine;

/// <summary>
/// The cart's creepSpawn: puts creeps on a cell's lanes and counts them for the current phase;
/// PhaseNotifier clears the counts when the phase changes.
/// </summary>
public class CreepPhase : MonoBehaviour
{
	public static int creepCount;
	public static int superCreepCount;
	public static int bossCreepCount;
	public static int superbossCreepCount;

	public GameObject creepPrefab;

	public void SpawnCreeps (cCell cell, int n)
	{
		if (!cell.spawnZombieOrNot)
			return;
		Vector3[][] lanes = { cell.fixedWaypointsL, cell.fixedWaypoints, cell.fixedWaypointsR };
		for (int i = 0; i < n; i++)
		{
			Vector3[] lane;
			do lane = lanes[Random.Range(0, lanes.Length)]; while (lane == null);
			// The first or last waypoint, clear of the obstacles on waypoints 1 to 3
			GameObject creep = (GameObject)Instantiate(creepPrefab, lane[Random.Range(0, 2) * 4], Quaternion.identity);
			cell.creepsOnIndividualCell.Add(creep);
			creepCount++;
			GameScore.zombieSpawned++;
		}
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  Class for celltype for walking corridors. Each element of array is "cCell" type
/// </summary>
public class cCell
{
	public eCelltype type;					// Tells the type of tile (list of types in cCell)
	public Vector3 vPos;					// Position of the tile
	/// <summary>
	/// The cumulative distance at which this cell begins. CharacterMovement brackets fCDistance
	/// between consecutive cells, so values must rise along aCells.
	/// </summary>
	public float fMagDistance;				// Distance of the particular cell
	public eCellDirection dir;				// Tells the direction of the tile. Whether the tile is going left or they are going right
	/// <summary>
	/// Overwritten every frame with the aCells index while this is the current platform.
	/// </summary>
	public int arrayIndex;					// Tile's place in the array
	public cCell sNeightbourF;				// Refers to the next tile in the array
	public cCell sNeighbourB;				// Refers to the previous tile in the array
	/// <summary>
	/// Set to true when the player's distance first enters this cell.
	/// </summary>
	public bool bVisited;					// Tells whether the player has walked this tile (bool)
	public GameObject obj;  				// Tells the prefab that is to be instantiated
	public GameObject AddedWallDoor;		// If a new wall has been adding, tells the reference to that added wall
	
	public GameObject Door;					// Tells the reference to door
	public int phaseOfThisCell;				// Phase is the difficult level of the game. The number going forward, the game becomes more difficult (the Zombies go faster)
	public GameObject powerUpOnThisCell;	// If there is a powerup on the corridor, tells the reference to the powerup
	public GameObject interactiveNPOOnThisCell; // If there is an interactiveNPO on this, tells the reference to the interactiveNPO

	public GameObject ZombieHeadOnThisCell;			// Tells that a zombie head is on this	
	/// <summary>
	/// Needs at least five points, as indices 0–4 fill half of the ten-point path. A null array
	/// blocks lane changes into that lane.
	/// </summary>
	public Vector3 [] fixedWaypoints;		// Tells the reference to the locations on the coordinate plane where to walk
	public Vector3 [] fixedWaypointsR;		// Same as above but for the right side of the corridor
	public Vector3 [] fixedWaypointsL;		// Same as above but for the left side of the corridor

	/// <summary>
	/// Defaults to 9 for every new cell.
	/// </summary>
	public int numberOfCoinsPerObstacle = 9;	// Tells the number of coins on a tile

	#region MAPPING_OBJECTS

	/// <summary>
	/// This dictionary will store mapping between the following:
	///                                        cell name
	///                                        has door (0|1)
	///                                        has wall added (0|1)
	///                                        has walls added (0|1)
	///                                        has single right wall added (0|1)
	///                                        has double right wall added (0|1)
	///                                        has single left wall added (0|1)
	///                                        has double left wall added (0|1)
	/// </summary>
	public SortedDictionary<string, int>  cellTypeInfo = new SortedDictionary<string, int> ();

	/// <summary>
	/// Each instance gets its own empty lists; none are shared between cells.
	/// </summary>
	public List<GameObject> creepsOnIndividualCell = new List<GameObject>();          // To keep track about the creeps on individual cell (instance of the class)

	public List<GameObject> ObstaclesOnIndividualCell = new List<GameObject>();        // To keep track of obstacles on individual cell (instance of the class)
    public List<GameObject> coinsOnIndividualCell = new List<GameObject>();           // To keep track of coins on individual cell (instance of the class)
	public List<Vector3> spawnPointsInCaseOfForward = new List<Vector3>();             // Points to show where the Zombies can spawn in case of forward movement. Class instance
    public  bool spawnZombieOrNot = true;										// should zombieSpawn be called or not (instance)
	public  bool spawnObstaclesOrNot = true;									// should obstacles be called or not (instance)
	public Vector3 receptionNurseSpawnPoint = new Vector3(); 					// Spawn point for reception nurses when they spawn (Instance)
	public Vector2 morgueDrawers = new Vector2();								// (Vector2)
	#endregion
}

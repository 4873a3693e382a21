/*
 * Places a zombie-head pickup on a track cell and stores it on the cell. The pickup is lifted by
 * an offset chosen from the cell's layout.
 */
using UnityEngine;

public class SpawnZombieHead : MonoBehaviour {

    public GameObject ZombieHeadPrefab;
    Vector3 zombieHeadPosition;


    public void CreateZombieHead(cCell cell)
    {
        // Unlike PowerUpSpawn, cells of width 4 or 5 are not skipped but get the orientation-1
        // offset of 0.0936. Orientation 0 gets 0.26, and any other value goes 0.13 below.
        if (cell.cellTypeInfo["CellOrientation"] == 1 ||cell.cellTypeInfo["CellWidth"]==4 || cell.cellTypeInfo["CellWidth"]==5)
        {
            zombieHeadPosition = new Vector3(cell.vPos.x, cell.vPos.y + .0936f, cell.vPos.z);
        }
        else if (cell.cellTypeInfo["CellOrientation"] == 0)
        {
            zombieHeadPosition = new Vector3(cell.vPos.x, cell.vPos.y + .26f, cell.vPos.z);
        }
        else
        {
            zombieHeadPosition = new Vector3(cell.vPos.x, cell.vPos.y - .13f, cell.vPos.z);
        }
            cell.ZombieHeadOnThisCell = (GameObject)Instantiate(ZombieHeadPrefab, zombieHeadPosition, Quaternion.identity);
    }
}

/*
 * Places a random power-up on a track cell and records it on the cell. The power-up is lifted by
 * an offset chosen by the cell's orientation.
 */
using UnityEngine;

public class PowerUpSpawn : MonoBehaviour {

    public GameObject[] PowerUpPrefab;
    Vector3 orignalPowerUpPosition;


    public void CreatePowerUp(cCell cell)
    {
        // Cells of width 4 or 5 get no power-up and are not counted as spawned.
        if (cell.cellTypeInfo["CellWidth"] == 4 || cell.cellTypeInfo["CellWidth"] == 5)
        {
            return;
        }
        if (cell.cellTypeInfo["CellOrientation"] == 1)
        {
            orignalPowerUpPosition = new Vector3(cell.vPos.x, cell.vPos.y+.0936f, cell.vPos.z);
        }
        else if (cell.cellTypeInfo["CellOrientation"] == 0)
        {
            orignalPowerUpPosition = new Vector3(cell.vPos.x, cell.vPos.y + .26f, cell.vPos.z);
        }
        else
        {
            orignalPowerUpPosition = new Vector3(cell.vPos.x, cell.vPos.y - .13f, cell.vPos.z);
        }
        CharacterScript2 temp = transform.GetComponent<CharacterScript2>();
        // Random.Range with int bounds excludes the maximum. A hurt player draws from indices 0 to
        // 3 and a full-health player from 1 to 3, so index 0 is offered only when health is below
        // max. The array needs at least four entries, and CharacterScript2 must be on this same
        // GameObject.
        if (temp.healthRef.health < temp.healthRef.maxHealth)
        {
            cell.powerUpOnThisCell = (GameObject)Instantiate(PowerUpPrefab[Random.Range(0, 4)], orignalPowerUpPosition, Quaternion.identity);
        }
        else
        {
            cell.powerUpOnThisCell = (GameObject)Instantiate(PowerUpPrefab[Random.Range(1, 4)], orignalPowerUpPosition, Quaternion.identity);
        }

        GameScore.collectiblesSpawned++;
        
    }
}

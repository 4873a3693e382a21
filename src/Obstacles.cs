/*
 * Spawns obstacles on track cells taken from the CharacterScript2 on the same object at Start.
 * CreateObstacles returns early unless the cell has orientation 1 and it and both neighbours share
 * one allowed width, plus, for width 2, the same orientation and direction. It then picks distinct
 * waypoint slots from one of the cell's waypoint arrays, lowers each slightly, instantiates a
 * random model there and records it on the cell.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Obstacles : MonoBehaviour
{
	public GameObject[] obstaclesModels;
	
	public List<cCell> arCells;
	
	public Vector3[][] pickRandom = new Vector3[3][];
	
	public ArrayList ptExclude = new ArrayList();
	
	public void CreateObstacles(cCell cell, int nCount)
	{
		// The checks read the cells before and after this one, so cell must sit inside arCells
		// with a neighbour on each side.
		int index = arCells.IndexOf(cell);
		
		if(cell.cellTypeInfo["CellOrientation"] != 1 ||
			cell.cellTypeInfo["CellWidth"] == 1	||
			cell.cellTypeInfo["CellWidth"] == 4	||
			arCells[index-1].cellTypeInfo["CellWidth"] == 4	||
			cell.cellTypeInfo["CellWidth"] == 5	||
			arCells[index-1].cellTypeInfo["CellWidth"] == 5)
		{
			return;
		}
		
		if(cell.cellTypeInfo["CellWidth"] 	!= arCells[index-1].cellTypeInfo["CellWidth"] 	||
		   cell.cellTypeInfo["CellWidth"] 	!= arCells[index+1].cellTypeInfo["CellWidth"])
		{
			return;
		}
		
		if(cell.cellTypeInfo["CellWidth"] == 2)
		{
			if(cell.cellTypeInfo["CellOrientation"] 	!= arCells[index-1].cellTypeInfo["CellOrientation"] 	||
			   cell.cellTypeInfo["CellOrientation"] 	!= arCells[index+1].cellTypeInfo["CellOrientation"])
			{
				return;
			}
			if(arCells[index+1].cellTypeInfo["CellWidth"] == 1 ||
			   arCells[index-1].cellTypeInfo["CellWidth"] == 1)
			{
				return;
			}
			else if(arCells[index+1].cellTypeInfo["CellWidth"] == 2 ||
			   arCells[index-1].cellTypeInfo["CellWidth"] == 2)
			{
				if(cell.cellTypeInfo["CellDirection"] 	!= arCells[index+1].cellTypeInfo["CellDirection"] 	||
				   cell.cellTypeInfo["CellDirection"] 	!= arCells[index-1].cellTypeInfo["CellDirection"])
				{
					return ;
				}
			}
		}
		
		ptExclude.Clear();		
		
		for(int i = 0; i < nCount; i++)
		{
			Vector3 obstaclePosition = new Vector3();
			
			int nIndex = -1;
			// nIndex ends as the last filled slot of pickRandom, so only non-null arrays are
			// candidates; with just fixedWaypoints set, nPick is always 0.
			if(cell.fixedWaypoints != null)
				pickRandom[++nIndex] = cell.fixedWaypoints;
			
			if(cell.fixedWaypointsL != null)
				pickRandom[++nIndex] = cell.fixedWaypointsL;
			
			if(cell.fixedWaypointsR != null)
				pickRandom[++nIndex] = cell.fixedWaypointsR;
			 
			int nPick = Random.Range(0, nIndex + 1);
			
			int nPickY = Random.Range(1, 4);
			
			// A repeated slot adds an extra pass, so nCount distinct slots from 1 to 3 get filled,
			// which caps it at three obstacles.
			if(ptExclude.Contains(nPickY)) 
			{
				nCount++;
				
				continue;
			}
			else
			{ 
				obstaclePosition = pickRandom[nPick][nPickY];
				
				ptExclude.Add(nPickY);
			}
			
			
			obstaclePosition.y += -0.15f;
			
			nPickY = Random.Range(0, obstaclesModels.Length);
			
			GameObject obstacle = obstaclesModels[nPickY];
			
			Quaternion obstacleDirection = Quaternion.identity;
			
			GameObject newObstacle = (GameObject)Instantiate(obstacle, obstaclePosition, obstacleDirection);
			
			cell.ObstaclesOnIndividualCell.Add(newObstacle);
		}
	}
	
	void Start ()
	{
		try
		{
			arCells = GetComponent<CharacterScript2>().aCells;	
		}
		catch(System.Exception e)	{ Debug.LogException(e); }
	}
	
}//class Obstacles

/*
 * Plain data holder with a private position and public cell, speed and GameObject fields, and no
 * behaviour of its own.
 */
using UnityEngine;

public class cPlayer
{
	Vector3 vPos;
	public cCell currentCell;
	public float fSpeed;
	public GameObject cartObject;
}

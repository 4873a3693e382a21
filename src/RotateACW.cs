/*
 * Spins the object one degree per frame about its local negative z axis.
 */
using UnityEngine;

public class RotateACW: MonoBehaviour 
{
	
	void Update () 
    {
        transform.Rotate(Vector3.back);
	}
}

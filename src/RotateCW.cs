/*
 * Spins the object two degrees per frame about its local positive z axis.
 */
using UnityEngine;

public class RotateCW : MonoBehaviour 
{
	void Update () 
    {
        transform.Rotate(Vector3.forward *2.0f);
	}
	
}

/*
 * Spins the object 2 degrees around z each frame, so at 60 frames per second it turns 120 degrees
 * a second.
 */
using UnityEngine;

public class RotateUI : MonoBehaviour {

	void Update () {
        transform.Rotate(Vector3.forward * 2 );
	}
}

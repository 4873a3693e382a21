/*
 * Spins the ring 7 degrees around z each frame, so its speed follows the frame rate.
 */
using UnityEngine;

public class TimerRingRotation : MonoBehaviour {

	void Update () {
        transform.Rotate(Vector3.forward * 7 );
	}
}

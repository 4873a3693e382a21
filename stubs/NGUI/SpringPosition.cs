// Stand-in for NGUI's SpringPosition: while enabled, springs localPosition toward target, and once there
// snaps to it and disables itself.
using UnityEngine;

public class SpringPosition : MonoBehaviour {

	public Vector3 target = Vector3.zero;
	const float strength = 10f;

	void Update () {
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, 1f - (float)System.Math.Exp(-strength * Time.deltaTime));
		if ((target - transform.localPosition).magnitude < 0.01f) {
			transform.localPosition = target;
			enabled = false;
		}
	}
}

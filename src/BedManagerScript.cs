/*
 * Holds inspector references for a bed animation, objects and coin spark.
 */
using UnityEngine;

public class BedManagerScript : MonoBehaviour {

	public Animation bedAnimRef;
	public GameObject[] bedObjects;
	public Animation coinSparkAnim;
}

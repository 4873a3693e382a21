/*
 * Switches a saw between lethal and harmless every six seconds, showing its two sibling meshes
 * only while lethal, and deals 100 damage to anything entering its trigger during the lethal
 * phase.
 */
using UnityEngine;

public class ChainSaw : MonoBehaviour {

	// Use this for initialization
	void Start () {
		chainSawAnim = transform.parent.GetChild(0).GetComponent<MeshRenderer>();
		chainSaw = transform.parent.GetChild(1).GetComponent<MeshRenderer>();
	}
	
	private float timeUpTo6sec;
	private bool killEveryone = true;
	private MeshRenderer chainSawAnim;
	private MeshRenderer chainSaw;

	// Update is called once per frame
	void Update () 	
	{
		timeUpTo6sec += Time.deltaTime;
		// Starts lethal; the first switch, at six seconds, makes it harmless, and the timer then
		// restarts from zero.
		if(timeUpTo6sec > 6)
		{
			killEveryone = !killEveryone;

			if(killEveryone)
			{
				chainSaw.enabled =true;
				chainSawAnim.enabled =true;
			}
			else
			{
				chainSaw.enabled =false;
				chainSawAnim.enabled =false;
			}
			timeUpTo6sec = 0 ;
		}
	}
	
	void OnTriggerEnter (Collider collider)
	{
		if(killEveryone)
		{
			Debug.Log(collider.name);
			collider.GetComponent<Health>().OnDamage(100);
		}
	}
}

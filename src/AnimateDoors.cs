using UnityEngine;
using System.Collections;

/// <summary>
/// Opens and closes doors by trigger name; each door's animated mesh is found by fixed child index
/// under the collider's grandparent, so the prefab hierarchy must keep that layout.
/// </summary>
public class AnimateDoors : MonoBehaviour {
	Transform rotatingDoor;
	void OnTriggerEnter(Collider collider) 
	{ 
		if(collider.name=="GreenDoorCollider")
		{
			rotatingDoor= collider.transform.parent.parent.GetChild(1).GetChild(0);
			rotatingDoor.GetComponent<Animation>().Play("GreenRotateOpen");
			// The rotating door closes on a timer rather than on exit, and uses the transform
			// stored in rotatingDoor, so a second door entered within 0.9 s replaces which door gets
			// closed.
			StartCoroutine("CloseRotatingDoor");
		}
		else if(collider.name=="GreenDoorCollider2")
		{
			collider.transform.parent.parent.GetChild(2).GetChild(0).GetComponent<Animation>().Play("GreenSlideOpen");
		}
		else if (collider.name=="PinkDoorCollider")
		{
			collider.transform.parent.parent.GetChild(3).GetChild(0).GetComponent<Animation>().Play("PinkSlideOpen");
		}
	}

	void OnTriggerExit(Collider collider) 
	{ 
		Debug.Log("Exit Entereted");
		if(collider.name=="GreenDoorCollider")
		{
			collider.transform.parent.parent.GetChild(1).GetChild(0).GetComponent<Animation>().Play("GreenRotateClose");
		}
		else if(collider.name=="GreenDoorCollider2")
		{
			collider.transform.parent.parent.GetChild(2).GetChild(0).GetComponent<Animation>().Play("GreenSlideClose");
		}
		else if (collider.name=="PinkDoorCollider")
		{
			collider.transform.parent.parent.GetChild(3).GetChild(0).GetComponent<Animation>().Play("PinkSlideClose");
		}
	}

	IEnumerator CloseRotatingDoor()
	{
		yield return new WaitForSeconds(0.9f);
		rotatingDoor.GetComponent<Animation>().Play("GreenRotateClose");
	}
}

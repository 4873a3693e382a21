using UnityEngine;

public class AutoDestroyProjectiles : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
		// Destroy is called again every frame; the object is gone 0.2 s after its first Update.
		Destroy (gameObject, 0.2f);
	}
}

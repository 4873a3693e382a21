/*
 * Component with an empty per-frame update and no other behaviour.
 */
using UnityEngine;

public class SceneLoadOnBackKey : MonoBehaviour {

    void Update()
    {
    }
	
}

/*
 * Holds a platform's mesh renderer and the cell it belongs to.
 */
using UnityEngine;

public class PlatformReference : MonoBehaviour
{
	public MeshRenderer	platformRendererRef;
	public cCell		myCell;
	
}//PlatformReference

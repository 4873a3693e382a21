/*
 * Gives the object a small upward impulse at start, then destroys it 0.8 seconds later.
 */
using UnityEngine;
using System.Collections;

public class CoinPopupScript : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		this.rigidbody.AddForce( new Vector3( 0, .13f, 0 ), ForceMode.Impulse );
		StartCoroutine( "DestroyME" );
	}
	
	IEnumerator DestroyME()
	{
		yield return new WaitForSeconds( .8f );
		
		Destroy( this.gameObject );
	}
}

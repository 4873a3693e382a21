using UnityEngine;

public class PhaseNotifier : MonoBehaviour
{
	private CharacterScript2	cartRef;
	
	// Use this for initialization
	
	void Start ()
	{
		cartRef = GameObject.FindGameObjectWithTag("Cart").GetComponent<CharacterScript2>();
	}
	
	/// <summary>
	/// Destroying this object advances the cart's phase.
	/// </summary>
	void OnDestroy()
	{
		if(cartRef != null)
		{
			cartRef.ChangePhase(true);
			
			//just to make sure that we dont need to spawn the old creeps...
			CreepPhase.creepCount = 0;
			CreepPhase.superCreepCount = 0;
			CreepPhase.bossCreepCount = 0;
			CreepPhase.superbossCreepCount = 0;
		}
	}
	
}//PhaseNotifier

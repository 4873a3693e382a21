/*
 * Blows up a barrel group: it hides the meshes and deals each nearby creep its full remaining
 * health as damage. It then shows the blast planes and removes the barrel after a second.
 */
using UnityEngine;

public class RadioBarrelTrigger: MonoBehaviour 
{
	private Health creepHealthRef;
	public GameObject explosionPlane;
	public GameObject shockwavePlane;
    public GameObject barrelsMesh;
    GameObject tempObj;

    void Start()
    {
        tempObj = this.gameObject;
    }
	public void Explode(int layerMask)
	{
		SoundManager.playerCurrState = PlayerSoundState.Explosion;
        MeshRenderer[] radioBarrels = barrelsMesh.GetComponentsInChildren<MeshRenderer>();
        for(int i=0;i<radioBarrels.Length;i++)
        {
            radioBarrels[i].enabled = false;
            
        }
		Collider[] col = Physics.OverlapSphere(transform.position, 1.3f, layerMask);
		
		if(col.Length != 0)
		{
			for(int i=0;i<col.Length;i++)
			{
				// Health is looked up on the hit collider's root, while CreepStates must be on the
				// collider itself. Passing the current health as damage empties it.
				Health creepHealth = col[i].transform.root.GetComponent<Health>();
				if(creepHealth != null)
				{
					creepHealth.OnDamage(creepHealth.health);
				}
				col[i].GetComponent<CreepStates>().currCreepAnimState = CreepAnimStates.Explosion;
			}
		}
		
		explosionPlane.SetActive(true);
		shockwavePlane.SetActive(true);
		// Turning the collider off keeps a second trigger from exploding it again during the
		// one-second delay before destruction.
		this.gameObject.GetComponent<BoxCollider>().enabled=false;
		Destroy(tempObj,1.0f);
	}
}

/*
 * Fire plays both guns' recoil and muzzle-flash animations, sets the gun-fire sound state, then
 * casts a ray from the muzzle toward the mouse position, masked to layer 9. A barrel that is hit
 * has its collider disabled and explodes. Any other object on layer 9 that is hit takes
 * playerDamage through its Health.
 */
using System.Collections;
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
	public int 		damageAmount 	= 100;
	public int		playerDamage	= 50;
	public GameObject muzzle;
	public GameObject Colt;
	private CharacterHealth playerHealthReference;
	public bool wallCollided;
	public GameObject playerColt;
	public GameObject greenSplat;
	public Animation colt1Anim;
	public Animation colt2Anim;
	public Animation colt1MuzzleFlash;
	public Animation colt2MuzzleFlash;
	public GameObject MuzzleR;
	public GameObject MuzzleL;
	private bool bTouch;
	private Vector2 touchDeltaPosition;
	private Vector2 swipeStart, swipeEnd;
	public enum enGuns { Small, Big };
	public enGuns gunType;
	private string gunName;
	/// <summary>
	/// 512 is 1 &lt;&lt; 9, so raycasts only see layer 9.
	/// </summary>
	private int bitMask			= 512;// 9 = creeps;
	private Ray rayPosition;
    private RaycastHit hit;
	public static bool doSwipe;
	
	private float waitTime;
	
	void Start()
	{
		doSwipe = false;
		waitTime = Time.time + .1f;
		wallCollided = false;
		gunType = enGuns.Small;
		Colt = GameObject.Find("PlayerColt");
	}
	
	IEnumerator DeathDelay()
	{
		yield return new WaitForSeconds(.5f);
	}
	
	void OnTap(TapGesture gesture)
	{
	}
	
	public void Fire()
	{
		colt1Anim.Play();
		colt2Anim.Play();
		
		colt1MuzzleFlash.Play();
		colt2MuzzleFlash.Play();
		
		SoundManager.playerCurrState = PlayerSoundState.GunFire;
		
		rayPosition = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Only the camera ray's direction is used, so the shot starts at the muzzle but travels
		// parallel to the line through the cursor.
		if (Physics.Raycast(muzzle.transform.position, rayPosition.direction, out hit, 1000f, bitMask))
		{
			RadioBarrelTrigger barrel = hit.transform.GetComponent<RadioBarrelTrigger>();
			// A barrel's own box is on layer 9 too: it goes off first, so the blast finds only creeps.
			if(barrel != null) { barrel.collider.enabled = false; barrel.Explode(bitMask); }
			else if(hit.transform.gameObject.layer == 9)
			{
				// Every non-barrel object on layer 9 must carry a Health component for this call
				// to work.
				Health ai = hit.transform.GetComponent<Health>();
				ai.OnDamage(playerDamage);
			}
			else if(hit.transform.tag == "SuperCreep")
			{
				Health ai = hit.transform.GetComponent<Health>();
				ai.OnDamage(playerDamage);
			}
			
			
		}
	}
}//PlayerAttack

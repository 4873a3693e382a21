/*
 * Power-ups tab of the store's four-tab group. Besides switching panels like the other tabs, it
 * asks SetCoinStats to refresh the power-up counts.
 */
using UnityEngine;

public class ClickStorePowerups : MonoBehaviour {

	public Texture [] PowerupBtnTextures;
	UITexture currTexture;
	
	public GameObject storePanelWeapons;
	public GameObject storePanelBeds;
	public GameObject storePanelPowerups;
	public GameObject storePanelInnerStore;
	
	public ClickStoreBeds _disableBedsRef;
	public ClickStoreWeapons _disableWeaponsRef;
	public ClickStoreInnerStore _disableInnerStoreRef;
	
	public static bool bPowerUpOn;
	public SetCoinStats updatePowerUp;
	
	// Use this for initialization
	void Start () 
	{
		currTexture = GetComponent<UITexture>();
	}
	void OnClick()
	{
		currTexture.mainTexture = PowerupBtnTextures[1];
		
		storePanelPowerups.SetActive(true);
		storePanelWeapons.SetActive(false);
		storePanelBeds.SetActive(false);
		storePanelInnerStore.SetActive(false);
		
		_disableBedsRef.DisablePanel();
		_disableWeaponsRef.DisablePanel();
		_disableInnerStoreRef.DisablePanel();
		// Called last, once the power-up panel is active and the other tabs are switched off.
		updatePowerUp.setPowerUps();
	}
	
	public void DisablePanel()
	{
		storePanelPowerups.SetActive(false);
		currTexture.mainTexture = PowerupBtnTextures[0];
	}
}

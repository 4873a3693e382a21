/*
 * Inner store tab of the store's four-tab group. It shows its own panel, hides the beds, weapons
 * and power-up panels, and switches those tabs' textures off through their DisablePanel.
 */
using UnityEngine;

public class ClickStoreInnerStore : MonoBehaviour {

	public Texture [] InnerStoreBtnTextures;
	UITexture currTexture;
	
	public GameObject storePanelWeapons;
	public GameObject storePanelBeds;
	public GameObject storePanelPowerups;
	public GameObject storePanelInnerStore;
	
	public ClickStoreBeds _disableBedsRef;
	public ClickStoreWeapons _disableWeaponsRef;
	public ClickStorePowerups _disablePowerupsRef;
	
	public static bool bPowerUpOn;
	
	// Use this for initialization
	void Start () 
	{
		currTexture = GetComponent<UITexture>();
	}
	void OnClick()
	{
		// Index 1 is the on texture and index 0 the off texture, as in the other tabs.
		currTexture.mainTexture = InnerStoreBtnTextures[1];
		
		storePanelInnerStore.SetActive(true);
		storePanelPowerups.SetActive(false);
		storePanelWeapons.SetActive(false);
		storePanelBeds.SetActive(false);
		
		_disableBedsRef.DisablePanel();
		_disableWeaponsRef.DisablePanel();
		_disablePowerupsRef.DisablePanel();
	}
	
	public void DisablePanel()
	{
		storePanelInnerStore.SetActive(false);
		currTexture.mainTexture = InnerStoreBtnTextures[0];
	}
}

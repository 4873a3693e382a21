/*
 * Weapons tab of the store's four-tab group. It shows the weapons panel, hides the beds, power-up
 * and inner store panels, and sets the other tabs' textures to off.
 */
using UnityEngine;

public class ClickStoreWeapons : MonoBehaviour {

    public Texture[] weaponBtnTextures; // On = 1, Off = 0
    UITexture currTexture;

    public GameObject storePanelWeapons;
    public GameObject storePanelBeds;
	public GameObject storePanelPowerups;
	public GameObject storePanelInnerStore;

	public ClickStoreBeds _disableBedRef;
	public ClickStorePowerups _disablePowerupsRef;
	public ClickStoreInnerStore _disableInnerStoreRef;
	
    public static bool bWeaponOn;
    
	// Use this for initialization
	void Start () {
        currTexture = GetComponent<UITexture>();
	}
    void OnClick()
    {
        currTexture.mainTexture = weaponBtnTextures[1];
        
        storePanelWeapons.SetActive(true);
        storePanelPowerups.SetActive(false);
        storePanelBeds.SetActive(false);
        storePanelInnerStore.SetActive(false);


        // Each DisablePanel uses a texture cached in that tab's Start, so all tabs must have
        // started before this click.
        _disableBedRef.DisablePanel();
        _disablePowerupsRef.DisablePanel();
        _disableInnerStoreRef.DisablePanel();
    }

    public void DisablePanel()
    {
        storePanelWeapons.SetActive(false);
        currTexture.mainTexture = weaponBtnTextures[0];
    }
}

/*
 * Mirror of ClickInventoryBeds: it shows the weapons panel, hides the beds panel, and turns the
 * bed tab's texture off. Start must run before DisablePanel, because DisablePanel uses the cached
 * texture.
 */
using UnityEngine;

public class ClickInventoryWeapons : MonoBehaviour {

    public Texture[] weaponBtnTextures; // On = 1, Off = 0
    UITexture currTexture;

    public GameObject storePanelWeapons;
    public GameObject storePanelBeds;

    public ClickInventoryBeds _disableBedRef;

    public static bool bWeaponOn;
    
	// Use this for initialization
	void Start () {
        currTexture = GetComponent<UITexture>();
	}
    void OnClick()
    {
        currTexture.mainTexture = weaponBtnTextures[1];
        
        storePanelWeapons.SetActive(true);
        storePanelBeds.SetActive(false);

        _disableBedRef.DisablePanel();
    }

    public void DisablePanel()
    {
        storePanelWeapons.SetActive(false);
        currTexture.mainTexture = weaponBtnTextures[0];
    }
}

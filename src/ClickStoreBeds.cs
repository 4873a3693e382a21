/*
 * One of four store tabs (beds, weapons, power-ups and inner store) that act as a radio group.
 * Clicking one shows its panel, hides the other three, and calls DisablePanel on each other tab,
 * so only this tab keeps its on texture.
 */
using UnityEngine;

public class ClickStoreBeds : MonoBehaviour {

    public Texture[] bedBtnTextures; // On = 1, Off = 0
    UITexture currTexture;

    public GameObject storePanelWeapons;
    public GameObject storePanelBeds;
    public GameObject storePanelPowerups;
    public GameObject storePanelInnerStore;
    
    public ClickStorePowerups _disablePowerupsRef;
    public ClickStoreWeapons _disableWeaponsRef;
    public ClickStoreInnerStore _disableInnerStoreRef;

    public static bool bBedsOn;

    // Use this for initialization
    void Start () {
        currTexture = GetComponent<UITexture>();
	}
    void OnClick()
    {
        currTexture.mainTexture = bedBtnTextures[1];
        
        storePanelBeds.SetActive(true);
        storePanelWeapons.SetActive(false);
        storePanelPowerups.SetActive(false);
        storePanelInnerStore.SetActive(false);

        // The other tabs' DisablePanel hides panels that are already hidden above; its real effect
        // here is setting their textures to index 0.
        _disablePowerupsRef.DisablePanel();
        _disableWeaponsRef.DisablePanel();
		_disableInnerStoreRef.DisablePanel();
    }

    public void DisablePanel()
    {
        storePanelBeds.SetActive(false);
        currTexture.mainTexture = bedBtnTextures[0];
    }
}

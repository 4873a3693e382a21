/*
 * Tab button that shows the beds panel and hides the weapons panel. It sets its own texture to on
 * and tells the weapons tab to switch off.
 */
using UnityEngine;

public class ClickInventoryBeds : MonoBehaviour {

    public Texture[] bedBtnTextures; // On = 1, Off = 0
    UITexture currTexture;

    public GameObject storePanelWeapons;
    public GameObject storePanelBeds;
    public ClickInventoryWeapons _disableWeaponsRef;

    public static bool bBedsOn;

    // Use this for initialization
    void Start () {
        currTexture = GetComponent<UITexture>();
    }
    void OnClick()
    {
        // Index 1 is the on texture and index 0 the off texture.
        currTexture.mainTexture = bedBtnTextures[1];
        
        storePanelBeds.SetActive(true);
        storePanelWeapons.SetActive(false);

        // The weapons tab's DisablePanel hides its panel again and sets that tab's texture to off.
        _disableWeaponsRef.DisablePanel();
    }

    public void DisablePanel()
    {
        storePanelBeds.SetActive(false);
        currTexture.mainTexture = bedBtnTextures[0];
    }
}

/*
 * Equips an owned bed or weapon by storing its ID in PLAYER_ACTIVE_BED or PLAYER_ACTIVE_WEAPON.
 * The item comes from a BedStats or WeaponStats on the parent. The parent's parent must hold list
 * rows, each with an EquipBtn child. A click on an owned item first resets every row's button to
 * equipTexture[0] and then marks this one with equipTexture[1].
 */
using UnityEngine;

public class ClickEquipBtn : MonoBehaviour {

    public WeaponStats weaponRef;
    public BedStats bedRef;
    public Texture [] equipTexture;

	// Use this for initialization
	void Start () {
	// Both references can be set if the parent carries both components, and OnClick then handles
	// each in turn.
	if (transform.parent != null) {
            weaponRef = transform.parent.GetComponent<WeaponStats>();
            bedRef = transform.parent.GetComponent<BedStats>();
        }
        UpdateScrollItems();
	}
	
	void OnClick()
    {
        if (bedRef != null) {
            
            Debug.Log(PlayerPrefs.GetInt("C_COFFINBED"));

            // The item counts as owned only when its key is exactly 1. An unowned click only
            // clears the highlights.
            if (PlayerPrefs.GetInt(bedRef.itemName,0) == 1) {
                PlayerPrefs.SetInt("PLAYER_ACTIVE_BED",bedRef.bedID);
                // Save writes PlayerPrefs to disk at once instead of waiting for the application
                // to quit.
                PlayerPrefs.Save();
                // The reset must come before this button's texture is set, or the loop would
                // overwrite the equipped mark.
                UpdateScrollItems();
                GetComponent<UITexture>().mainTexture = equipTexture[1];
            } else if (PlayerPrefs.GetInt(bedRef.itemName,0) == 0) {
                UpdateScrollItems();
            }
            Debug.Log(bedRef.itemName + PlayerPrefs.GetInt(bedRef.itemName));
        }

        if (weaponRef != null) {

            if (PlayerPrefs.GetInt(weaponRef.itemName,0) == 1) {
                PlayerPrefs.SetInt("PLAYER_ACTIVE_WEAPON",weaponRef.weaponID);
                PlayerPrefs.Save();
                UpdateScrollItems();
                GetComponent<UITexture>().mainTexture = equipTexture[1];
            } else if (PlayerPrefs.GetInt(weaponRef.itemName,0) == 0) {
                UpdateScrollItems();
            }
            Debug.Log(weaponRef.itemName + PlayerPrefs.GetInt(weaponRef.itemName));
        }

        
    }

    public void UpdateScrollItems()
    {
        // Every sibling row under the grandparent needs an EquipBtn child with a UITexture, or
        // this loop throws.
        for (int r = 0; r < transform.parent.parent.childCount; r++)
        {
            // SET ALL THE BUTTONS TO POINT AT NOT EQUIPPED
            transform.parent.parent.GetChild(r).transform.FindChild("EquipBtn").GetComponent<UITexture>().mainTexture = equipTexture[0];

        }
    }
}

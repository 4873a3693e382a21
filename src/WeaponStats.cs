/*
 * Tags a weapon list item with the ID and PlayerPrefs key that ClickEquipBtn reads.
 */
using UnityEngine;

public class WeaponStats : MonoBehaviour {

    public int weaponID;
    public string itemName;
}

/*
 * Tags a bed list item with the ID and PlayerPrefs key that ClickEquipBtn reads.
 */
using UnityEngine;

public class BedStats : MonoBehaviour {

    public int bedID;
    public string itemName;

}

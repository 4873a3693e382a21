/*
 * Shows the inventory, hides the menu that holds this button, and refreshes the coin display.
 */
using UnityEngine;

public class ClickInventoryBtn : MonoBehaviour {

    public GameObject inventoryRef, SetCoinsRef;

    void OnClick()
    {
        inventoryRef.SetActive(true);
        transform.parent.gameObject.SetActive(false);
        SetCoinsRef.GetComponent<SetCoinStats>().setCoins();
    }
}

/*
 * Shows the stats view, hides the menu that holds this button, then refreshes coins through
 * SetCoinStats.
 */
using UnityEngine;

public class ClickStatsBtn : MonoBehaviour {

    public GameObject inventoryRef, SetCoinsRef;

    void OnClick()
    {
        inventoryRef.SetActive(true);
        transform.parent.gameObject.SetActive(false);
        SetCoinsRef.GetComponent<SetCoinStats>().setCoins();
    }
}

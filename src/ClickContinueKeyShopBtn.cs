/*
 * Clicking this button deactivates its parent object, closing that panel.
 */
using UnityEngine;

public class ClickContinueKeyShopBtn : MonoBehaviour
{
	void OnClick()
    {
        this.transform.parent.gameObject.SetActive(false);
    }
}

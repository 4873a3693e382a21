/*
 * Hides this button's parent object when the button is clicked.
 */
using UnityEngine;

public class ClickCancelBuyContinue : MonoBehaviour
{
    void OnClick()
    {
        this.transform.parent.gameObject.SetActive(false);
    }
}

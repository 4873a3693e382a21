/*
 * Shows POPUP at start while FB_ID_EXIST is unset or 0.
 */
using UnityEngine;

public class FbPopUp : MonoBehaviour
{
    public GameObject POPUP;
    void Start()
    {
        if (PlayerPrefs.GetInt("FB_ID_EXIST", 0) == 0)
        {
            POPUP.SetActive(true);
        }
    }

}

/*
 * Auto-hides the continue dialog three seconds after it is enabled, unless the continue key has
 * been clicked first. A 0.1-second poll cancels the pending hide as soon as
 * StaticVariables.bContinueKeyClicked turns true.
 */
using UnityEngine;

public class DisableContinueDialog : MonoBehaviour
{
	public TextMesh keysLeftTxt;
    private int keys;
    public GameObject homeBtn;
	// Use this for initialization
    void OnEnable()
    {
        
        if (gameObject.activeInHierarchy && StaticVariables.bContinueKeyClicked ==false)
        {
            Invoke("DisableMe", 3.0f);
        }
        InvokeRepeating("CheckContinueKeyClicked", 0, .1f);

    }
    public void CheckContinueKeyClicked()
    {
        if (StaticVariables.bContinueKeyClicked == true)
        {
            CancelInvoke("DisableMe");
        }
    }
    public void DisableMe()
    {
         // Shifts the home button 0.25 units right as the dialog closes.
         homeBtn.transform.Translate(new Vector3(0.25f, 0f, 0f));
        gameObject.SetActive(false);
    }

}

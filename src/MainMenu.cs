using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject label;
    public GameObject buttons;
    public bool showLoadingText;

	// Use this for initialization
	void Start ()
    {
        showLoadingText = false;
        // The child named Camera is fixed to a 0.675 width-to-height aspect.
        transform.FindChild("Camera").camera.aspect = .675f;
    }

    // Update is called once per frame
    void Update ()
    {
	    if(showLoadingText)
        {
            // Runs every frame while showLoadingText is true, moving the buttons 400 units each
            // frame.
            buttons.transform.Translate(new Vector3(400,0,0));
            label.SetActive(true);
        }
	}

    
}

using UnityEngine;

public class GameOverMenu : MonoBehaviour 
{
	public GameObject label;
    public GameObject buttons;

	public bool showLoadingText;

	// Use this for initialization
	void Start () 
    {
		showLoadingText = false;
	
	}
	
	// Update is called once per frame
	void Update () 
    {
		if(showLoadingText)
		{
            // Runs every frame while the flag is set, so the buttons keep moving 400 units per
            // frame.
            buttons.transform.Translate(new Vector3(400f, 0, 0));
			label.SetActive(true);
		}
	
	}
}

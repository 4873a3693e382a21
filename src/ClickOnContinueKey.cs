/*
 * Handles the continue-key button. With no keys saved it opens the buy window; otherwise it shows
 * a seven-second countdown and then resumes play through the bed's CharacterHealth. The collider
 * stays off from the click until the countdown ends, which blocks repeated clicks.
 */
using UnityEngine;

public class ClickOnContinueKey : MonoBehaviour
{
    public GameObject buyContinueKeyWindow;
    public GameObject countdownTimer;
    public UILabel counterDownLabel;
    public int seconds;
    public CharacterScript2 centralObject;
    private int keys;
	// Use this for initialization
	void Start () 
    {
        countdownTimer.SetActive(false);
        GetComponent<UITexture>().enabled = true;
	}
    void Awake()
    {
        countdownTimer.SetActive(false);
        GetComponent<UITexture>().enabled = true;
    }
	void OnClick()
    {
        StaticVariables.bContinueKeyClicked = true;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        // Reads the stored key count, and a missing key reads as 0, which opens the shop.
        keys = PlayerPrefs.GetInt("C_KEY");
        if (keys == 0)
        {
            buyContinueKeyWindow.SetActive(true);
        }
        else
        {
            countdownTimer.SetActive(true);
            seconds = 7;
            counterDownLabel.text = seconds.ToString();
            InvokeRepeating("Countdown", 0f, 1f);
            
        }
        StaticVariables.shouldPlaySounds = true;
    }

    public void Countdown()
    {
        // Decrements before testing, so starting from 7 the label shows 6 down to 0 and play
        // resumes on the seventh call, about six seconds after the click.
        if ((seconds -=1) == 0)
        {
            CancelInvoke("Countdown");
            CallContinueGame();
            Debug.Log("Inovking Cancelled");
        }
        counterDownLabel.text = seconds.ToString();


    }

    void CallContinueGame()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        centralObject.bed.GetComponent<CharacterHealth>().ContinueGame();
        countdownTimer.SetActive(false);
        GetComponent<UITexture>().enabled = true;
        this.transform.parent.gameObject.SetActive(false);
    }

}

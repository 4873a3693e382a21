/*
 * Shows the saved integer under the pref key Pref on this UILabel, once, at start.
 */
using UnityEngine;

public class PowerUpOnStart : MonoBehaviour {

    public string Pref;
	void Start () {

        int temp = PlayerPrefs.GetInt(Pref, 0);
        GetComponent<UILabel>().text = temp.ToString();

	}
	
	 
}

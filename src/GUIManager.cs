/*
 * Draws an immediate-mode menu of three stacked buttons centred on screen: Play loads sd2, Quit
 * exits, and Options does nothing.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {
	
	public float buttonWidth;
	public float buttonHeight;
	public float labelWidth;
	public float labelHeight;
	
	void Start () {
		buttonWidth = 60f;
		buttonHeight = 30f;
	}
	
	void OnGUI() 
	{
		// Buttons sit 35 pixels apart, which leaves a 5-pixel gap with the 30-pixel height; on an
		// 800-high screen, Play's top edge is at 370.
		if(GUI.Button(new Rect(Screen.width/2 - buttonWidth/2, Screen.height/2 - buttonHeight , buttonWidth, buttonHeight), new GUIContent("Play")))
		{
			Application.LoadLevel("sd2");
		}
		
		
		if(GUI.Button(new Rect(Screen.width/2 - buttonWidth/2, Screen.height/2- buttonHeight + 35f, buttonWidth, buttonHeight), new GUIContent("Options")))
		{
		}
		
		if(GUI.Button(new Rect(Screen.width/2 - buttonWidth/2, Screen.height/2- buttonHeight + 70f, buttonWidth, buttonHeight), new GUIContent("Quit"))) 
		{
			Application.Quit();
		}
	}
}

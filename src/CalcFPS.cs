using UnityEngine;

/// <summary>
/// Counts frames per one-second window of real time; survives scene loads, and the real time runs on
/// across them.
/// </summary>
public class CalcFPS : MonoBehaviour {

	private float timeA;
	public int fps;
	public int lastFPS;
	public GUIStyle textStyle;
	
	// Use this for initialization
	void Start() {
		timeA = Time.realtimeSinceStartup;
		DontDestroyOnLoad(this);
	}
	
	void Update() {
		if (Time.realtimeSinceStartup - timeA <= 1) {
			fps++;
		} else {
			// Adds one because the frame that closes the window is not counted in fps.
			lastFPS = fps + 1;
			timeA = Time.realtimeSinceStartup;
			fps = 0;
		}
	}
	
	void OnGUI()
	{
	}
}

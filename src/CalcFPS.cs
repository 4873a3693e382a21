using UnityEngine;

/// <summary>
/// Counts frames per one-second window of level time; survives scene loads, but timeSinceLevelLoad
/// resets on each load.
/// </summary>
public class CalcFPS : MonoBehaviour {

	private float timeA;
	public int fps;
	public int lastFPS;
	public GUIStyle textStyle;
	
	// Use this for initialization
	void Start() {
		timeA = Time.timeSinceLevelLoad;
		DontDestroyOnLoad(this);
	}
	
	void Update() {
		if (Time.timeSinceLevelLoad - timeA <= 1) {
			fps++;
		} else {
			// Adds one because the frame that closes the window is not counted in fps.
			lastFPS = fps + 1;
			timeA = Time.timeSinceLevelLoad;
			fps = 0;
		}
	}
	
	void OnGUI()
	{
	}
}

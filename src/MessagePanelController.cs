using UnityEngine;
using System.Collections;

public class MessagePanelController : MonoBehaviour {
	
	private SpringPosition tPosition;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Slides the panel in to show the message, then slides it back out after two seconds; a second
	/// call before then restarts the timer, so the panel stays two seconds after the last message.
	/// </summary>
	public void ShowMessageBox(string message) { UILabel messageLabel = transform.FindChild ("ItemDescription").gameObject.GetComponent<UILabel> ();
		messageLabel.text = message;
		
		MoveDown ();
		
		StopCoroutine("DelayRoutine");
		StartCoroutine("DelayRoutine");
	}
	
	void MoveDown () { tPosition = GetComponent<SpringPosition>();
		tPosition.target.y = 200;
		tPosition.target.z = -250;
		tPosition.enabled = true;
	}
	
	void MoveUp () { tPosition = GetComponent<SpringPosition>();
		tPosition.target.y = 400;
		tPosition.target.z = -250;
		tPosition.enabled = true;
	}
	
	IEnumerator DelayRoutine() {
		// WaitForSeconds uses scaled time, so a time scale of zero holds the panel down.
		yield return new WaitForSeconds(2);
	
		MoveUp ();
	}
}

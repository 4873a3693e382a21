using UnityEngine;

// NGUI's part in a click: the click lands during a frame's Update, so what it starts (a level load,
// coroutines, invokes) runs as in the game. Commands keeps one, across level loads.
public class ClickDispatcher : MonoBehaviour
{
	public GameObject target;

	void Update ()
	{
		GameObject go = target;
		target = null;
		if (go)
			go.SendMessage("OnClick");
	}
}

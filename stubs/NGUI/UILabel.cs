// Stand-in for NGUI's UILabel: a widget that holds the text it shows (nothing is drawn).
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text = "";
}

// Stand-in for NGUI's UISlider: holds the slider's fill value, kept within 0..1 as NGUI does (nothing is drawn).
using UnityEngine;

public class UISlider : MonoBehaviour {

	float mValue = 1f;

	public float sliderValue {
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

// Stand-in for NGUI's UITexture: a widget showing mainTexture at the given alpha while enabled (nothing is drawn).
using UnityEngine;

public class UITexture : MonoBehaviour {

	public Texture mainTexture;
	public float alpha = 1f;
}

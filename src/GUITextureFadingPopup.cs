/*
 * Makes a GUITexture rise and fade each frame, then destroys its GameObject once two seconds have
 * passed since Start.
 */
using UnityEngine;

public class GUITextureFadingPopup : MonoBehaviour
{
    private float BirthTime;
    private float life = 2;
    private Vector3 tempPosition;
    private Color tempColor;

    void Start ()
    {
	BirthTime = Time.time;
	tempPosition = transform.position;
	tempColor = guiTexture.color;

    }

    void Update()
    {
        // Destroy takes effect after this frame, so the move and fade below still run one more
        // time.
        if(Time.time - BirthTime > life)
        {
            Destroy(this.gameObject);
        }
	tempPosition.y += 0.02f;
	transform.position = tempPosition;
	tempColor.a -= 0.03f;
	guiTexture.color = tempColor;
    }
}

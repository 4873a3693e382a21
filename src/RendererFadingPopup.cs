/*
 * Plays a short popup effect: each frame the object drifts up and away, grows and fades, and a
 * coroutine destroys it after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RendererFadingPopup : MonoBehaviour
{
    private float BirthTime;
    private float life = 1.0f;
    private Vector3 tempPosition;
    private Color tempColor;
    private Vector3 tempScale;

    void Start()
    {
        BirthTime = Time.time;
        tempPosition = transform.position;
	tempColor = renderer.material.color;
	tempScale = transform.localScale;
	StartCoroutine("DestroyME");
    }

    void Update()
    {
        // Steps are per frame, not scaled by time, so the final size depends on frame rate; at 60
        // frames per second the scale grows by about 4.8 on x and y.
        tempPosition.y += 0.02f;
	tempPosition.z += 0.04f;
        transform.position = tempPosition;
	tempScale.x += 0.08f;
	tempScale.y += 0.08f;
	transform.localScale = tempScale;
	tempColor.a -= 0.02f;
        renderer.material.color = tempColor;
    }

    IEnumerator DestroyME()
    {
        yield return new WaitForSeconds(life);
        Destroy(this.gameObject);
    }

}

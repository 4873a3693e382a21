/*
 * Fades fadingTexture out over about one second. Each frame lowers its alpha by Time.deltaTime and
 * mirrors it to this object's UITexture; at zero it clears HUDUpdation.damageHit and deactivates
 * the object.
 */
using UnityEngine;
using System.Collections;

public class FadeTexture : MonoBehaviour {

    public UITexture fadingTexture;

	// Use this for initialization

    void OnEnable()
    {
        // Each enable restarts the fade from opaque, and each disable resets the texture to
        // transparent.
        fadingTexture.alpha = 1.0f;
    }
    void Start() 
    {
        fadingTexture.alpha = 1.0f;
	}

    void OnDisable()
    {
        fadingTexture.alpha = 0.0f;
     }
    void Awake()
    {
        fadingTexture.alpha = 0.0f;

    }
	// Update is called once per frame
	void Update () 
    {
        fadingTexture.alpha -= 1.0f * Time.deltaTime;
        this.GetComponent<UITexture>().alpha = fadingTexture.alpha;

        if(fadingTexture.alpha<=0.0f)
        {
            HUDUpdation.damageHit = false;
            StartCoroutine(DeactivateGO());
        }
	}

    IEnumerator DeactivateGO()
    {
        // Deactivation waits until the end of the frame.
        yield return new WaitForEndOfFrame();
        fadingTexture.enabled = false;
        this.gameObject.SetActive(false);
    }
}

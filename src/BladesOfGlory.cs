/*
 * Deals 100 damage to whatever enters its trigger. It shows the HUD cage slider and drains it over
 * ten seconds, then after DestroyAfterSeconds hides the slider and destroys the parent of its
 * collider.
 */
using UnityEngine;
using System.Collections;

public class BladesOfGlory : MonoBehaviour {

	public float DestroyAfterSeconds;
	private bool enableBar = false;
	private float time = 0.0f;
	private GameObject cageSlider;

	// Use this for initialization
	void Start () {

		StartCoroutine("DeathAfter",DestroyAfterSeconds);
		// Requires the root to carry CharacterScript2, whose HUD carries HUDUpdation.
		cageSlider = transform.root.GetComponent<CharacterScript2>().HUD.GetComponent<HUDUpdation>().CageSliderReference;
		cageSlider.SetActive(true);
		enableBar = true;
	 }
	 
	// Update is called once per frame
	void Update () {
		if(enableBar)
		{
			time = time+Time.deltaTime;
			// Example: at 2.5 s the slider value is (10 - 2.5) / 10 = 0.75.
			cageSlider.GetComponent<UISlider>().sliderValue = (10-time)/10;
		}
	}

	void OnTriggerEnter (Collider collider)
	{
		Debug.Log(collider.name);
		collider.GetComponent<Health>().OnDamage(100);
	}

	IEnumerator DeathAfter(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		cageSlider.SetActive(false);
		Destroy(collider.transform.parent.gameObject);
	}
}

/*
 * Shows the achievement panel by activating its GameObject, then a coroutine deactivates it after
 * three seconds of scaled game time.
 */
using UnityEngine;
using System.Collections;

public class AchievementPanel : MonoBehaviour {

	public UITexture achievementTexture;
	public UILabel achievementLabel;
	public void ShowPanel()
	{
		gameObject.SetActive(true);
		StartCoroutine(StartHidingPanel());

	}

	IEnumerator StartHidingPanel()
	{
		yield return new WaitForSeconds(3f);
		HidePanel();
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}

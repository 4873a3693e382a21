using UnityEngine;

public class ClickContinueKeyShopBtn : MonoBehaviour
{
    public ClickContinueKeyShopBtn()
    {
    }
	void OnClick()
    {
        this.transform.parent.gameObject.SetActive(false);
    }
}

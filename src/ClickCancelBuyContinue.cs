using UnityEngine;

public class ClickCancelBuyContinue : MonoBehaviour
{
    public ClickCancelBuyContinue()
    {
    }

    void OnClick()
    {
        this.transform.parent.gameObject.SetActive(false);
    }
}

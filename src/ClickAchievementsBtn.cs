/*
 * Opens the achievements panel, shows or hides each achievement's Locked overlay from the flags in
 * GameScore.playerAchs, and then hides the menu that holds this button. Start caches the grid from
 * the panel's AchievementRefScript, so Start must have run before any click. A true flag hides its
 * Locked child and a false flag shows it.
 */
using UnityEngine;

public class ClickAchievementsBtn : MonoBehaviour {

    public GameObject achPanel;
    public GameObject childGrid;

    void Start() {
        // If achPanel has no AchievementRefScript, GetComponent returns null and this line throws.
        childGrid = achPanel.GetComponent<AchievementRefScript>().achGrid;
    }

    void OnClick()
    {
        achPanel.SetActive(true);
        PopulateChallanges();
        // Hiding the button's parent menu comes last, after the panel has been filled.
        transform.parent.gameObject.SetActive(false);
    }

    void PopulateChallanges()
    {
        // CHECK FLAGS HERE
        bool bTempFlag;
        int tempItr = 0;

        bTempFlag = GameScore.playerAchs.bAch1;
        // The first flag is applied twice: once to the grid's first child by index, and once to
        // the child named Lets Roll.
        childGrid.transform.GetChild(tempItr++).transform.FindChild("Locked").gameObject.SetActive(!bTempFlag);
        childGrid.transform.FindChild("Lets Roll").transform.FindChild("Locked").gameObject.SetActive(!bTempFlag);

        bTempFlag = GameScore.playerAchs.bAch2;
        // The remaining rows are looked up by name, so each listed name must exist as a direct
        // child of the grid with a Locked child under it.
        childGrid.transform.FindChild("Rookie").transform.FindChild("Locked").gameObject.SetActive(!bTempFlag);

        bTempFlag = GameScore.playerAchs.bAch3;
        childGrid.transform.FindChild("Dodger").transform.FindChild("Locked").gameObject.SetActive(!bTempFlag);

        bTempFlag = GameScore.playerAchs.bAch4;
        childGrid.transform.FindChild("Pro Boy").transform.FindChild("Locked").gameObject.SetActive(!bTempFlag);

        bTempFlag = GameScore.playerAchs.bAch5;
        childGrid.transform.FindChild("Creep Show").transform.FindChild("Locked").gameObject.SetActive(!bTempFlag);

        bTempFlag = GameScore.playerAchs.bAch6;
        childGrid.transform.FindChild("Double Kill").transform.FindChild("Locked").gameObject.SetActive(!bTempFlag);

        bTempFlag = GameScore.playerAchs.bAch7;
        childGrid.transform.FindChild("Grey Man").transform.FindChild("Locked").gameObject.SetActive(!bTempFlag);

        bTempFlag = GameScore.playerAchs.bAch8;
        childGrid.transform.FindChild("Thief").transform.FindChild("Locked").gameObject.SetActive(!bTempFlag);

        bTempFlag = GameScore.playerAchs.bAch9;
        childGrid.transform.FindChild("Uncle Pro").transform.FindChild("Locked").gameObject.SetActive(!bTempFlag);

        bTempFlag = GameScore.playerAchs.bAch10;
        childGrid.transform.FindChild("First Kill").transform.FindChild("Locked").gameObject.SetActive(!bTempFlag);
    }
}

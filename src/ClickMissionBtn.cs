/*
 * Opens the daily challenges panel, shows a Tick on each completed challenge, and then hides the
 * menu that holds this button. Start takes the grid from the panel's MissionRefScript. Flags 1 to
 * 10 from DailyChallenges.playerDailyChallenges map to the grid's children in order by index. The
 * grid therefore needs at least ten children, each with a Tick child.
 */
using UnityEngine;

public class ClickMissionBtn : MonoBehaviour {

    public GameObject challangesPanel;
    public GameObject childGrid;

    void Start() {
        childGrid = challangesPanel.GetComponent<MissionRefScript>().missionGrid;
    }

    void OnClick()
    {
        challangesPanel.SetActive(true);
        PopulateChallanges();
        transform.parent.gameObject.SetActive(false);
    }

    void PopulateChallanges()
    {
        // tempItr advances after each use, so bChallenge1 goes to child 0 and bChallenge10 goes to
        // child 9.
        int tempItr = 0;
        bool bTempFlag;

        bTempFlag = DailyChallenges.playerDailyChallenges.bChallenge1;
        // Unlike the achievement list, a true flag shows the Tick rather than hiding an overlay.
        childGrid.transform.GetChild(tempItr++).transform.FindChild("Tick").gameObject.SetActive(bTempFlag);

        bTempFlag = DailyChallenges.playerDailyChallenges.bChallenge2;
        childGrid.transform.GetChild(tempItr++).transform.FindChild("Tick").gameObject.SetActive(bTempFlag);

        bTempFlag = DailyChallenges.playerDailyChallenges.bChallenge3;
        childGrid.transform.GetChild(tempItr++).transform.FindChild("Tick").gameObject.SetActive(bTempFlag);

        bTempFlag = DailyChallenges.playerDailyChallenges.bChallenge4;
        childGrid.transform.GetChild(tempItr++).transform.FindChild("Tick").gameObject.SetActive(bTempFlag);

        bTempFlag = DailyChallenges.playerDailyChallenges.bChallenge5;
        childGrid.transform.GetChild(tempItr++).transform.FindChild("Tick").gameObject.SetActive(bTempFlag);

        bTempFlag = DailyChallenges.playerDailyChallenges.bChallenge6;
        childGrid.transform.GetChild(tempItr++).transform.FindChild("Tick").gameObject.SetActive(bTempFlag);

        bTempFlag = DailyChallenges.playerDailyChallenges.bChallenge7;
        childGrid.transform.GetChild(tempItr++).transform.FindChild("Tick").gameObject.SetActive(bTempFlag);

        bTempFlag = DailyChallenges.playerDailyChallenges.bChallenge8;
        childGrid.transform.GetChild(tempItr++).transform.FindChild("Tick").gameObject.SetActive(bTempFlag);

        bTempFlag = DailyChallenges.playerDailyChallenges.bChallenge9;
        childGrid.transform.GetChild(tempItr++).transform.FindChild("Tick").gameObject.SetActive(bTempFlag);

        bTempFlag = DailyChallenges.playerDailyChallenges.bChallenge10;
        childGrid.transform.GetChild(tempItr++).transform.FindChild("Tick").gameObject.SetActive(bTempFlag);
    }
}

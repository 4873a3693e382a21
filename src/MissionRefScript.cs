/*
 * Holds the mission grid reference that ClickMissionBtn reads in its Start.
 */
using UnityEngine;

public class MissionRefScript : MonoBehaviour {

    public GameObject missionGrid;
}

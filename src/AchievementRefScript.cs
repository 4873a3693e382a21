/*
 * Holds the achievement grid reference that ClickAchievementsBtn reads in its Start.
 */
using UnityEngine;

public class AchievementRefScript : MonoBehaviour {

    public GameObject achGrid;
}

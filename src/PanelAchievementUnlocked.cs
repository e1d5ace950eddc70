/*
 * Holds the icon and text shown by an achievement-unlocked panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelAchievementUnlocked : MonoBehaviour
{
    public Image icon;
    public Text texto;
}

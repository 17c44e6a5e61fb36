/*
 * On enable, raises the stored highest-level counter to the current level plus one.
 */
using UnityEngine;

public class CurrentLevelHighlight : MonoBehaviour
{
    private void OnEnable()
    {
        if (LevelProfile.main == null || LevelProfile.main.level < GPrefs.GetInt("HighestLevelCounter", 0))
            return;
        GPrefs.SetInt("HighestLevelCounter", LevelProfile.main.level + 1);
    }
}

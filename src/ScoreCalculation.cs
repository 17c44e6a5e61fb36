/*
 * Holds a tooltip object that ShowTooltip switches on; main points to the last instance woken.
 */
using UnityEngine;

public class ScoreCalculation : MonoBehaviour
{
    public static ScoreCalculation main;

    public GameObject tooltip;

    void Awake()
    {
        main = this;
    }

    public void ShowTooltip()
    {
        tooltip.SetActive(true);
    }
}

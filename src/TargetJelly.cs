/*
 * Tracks jelly-target progress as cleared/total: the total is the stored jelly target, and cleared
 * is that total minus the Jelly objects still present. While jellyTargetChange is clear, Update
 * captures the total once. JellyCounter refreshes the text and disables touch once no jelly
 * remains.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetJelly : MonoBehaviour
{
    public static TargetJelly Instance;

    public Text jellyText;

    private float count;
    private int jellyLength;
    private void Awake()
    {
        Instance = this;
    }
    void OnEnable()
    {
        // Example: a target of 20 with 5 jellies left shows "15/20".
        jellyText.text = (SessionAssistant.main.jellyTargetCount - FindObjectsOfType<Jelly>().Length).ToString()
            + "/" + SessionAssistant.main.jellyTargetCount;
    }
    private void Update()
    {
        if (LevelProfile.main.target == FieldTarget.Jelly && !SessionAssistant.main.jellyTargetChange)
        {
            SessionAssistant.main.jellyTargetChange = true;
            // Counting the jellies now makes the label start at "0/N"; setting jellyTargetChange
            // first keeps this from repeating every frame.
            SessionAssistant.main.jellyTargetCount = FindObjectsOfType<Jelly>().Length;
            jellyText.text = (SessionAssistant.main.jellyTargetCount - FindObjectsOfType<Jelly>().Length).ToString()
            + "/" + SessionAssistant.main.jellyTargetCount;
        }
    }

    public void JellyCounter()
    {
        if (LevelProfile.main.target == FieldTarget.Jelly)
        {
            jellyText.text = (SessionAssistant.main.jellyTargetCount - FindObjectsOfType<Jelly>().Length).ToString()
                + "/" + SessionAssistant.main.jellyTargetCount;
            // True only when no Jelly objects are found.
            if ((SessionAssistant.main.jellyTargetCount - FindObjectsOfType<Jelly>().Length) == SessionAssistant.main.jellyTargetCount)
            {
                ControlAssistant.main.isTouchOff = true;
            }
        }
    }
}

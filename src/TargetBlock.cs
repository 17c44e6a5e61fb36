/*
 * Shows block-target progress as cleared/total, where cleared is the stored target minus the Block
 * objects still in the scene. While blockTargetChange is clear, Update records the total once.
 * BlockCounter refreshes the label and turns touch off when no blocks remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetBlock : MonoBehaviour
{
    public Text blockText;
    public static TargetBlock Instance;
    private void Awake()
    {
        Instance = this;
    }
    void OnEnable ()
    {
        // Example: a target of 12 with 9 blocks left shows "3/12".
        blockText.text = (SessionAssistant.main.targetCount - FindObjectsOfType<Block>().Length).ToString()
            + "/" + SessionAssistant.main.targetCount;
    }
    private void Update()
    {
        if (LevelProfile.main.target == FieldTarget.Block && !SessionAssistant.main.blockTargetChange)
        {
            SessionAssistant.main.blockTargetChange = true;
            // The current block count becomes the target, so the label starts at "0/N"; setting
            // the flag first keeps this from repeating every frame.
            SessionAssistant.main.targetCount = FindObjectsOfType<Block>().Length;
            blockText.text = (SessionAssistant.main.targetCount - FindObjectsOfType<Block>().Length).ToString()
            + "/" + SessionAssistant.main.targetCount;
        }
    }

    public void BlockCounter()
    {
        if (LevelProfile.main.target == FieldTarget.Block)
        {
            blockText.text = (SessionAssistant.main.targetCount - FindObjectsOfType<Block>().Length).ToString()
            + "/" + SessionAssistant.main.targetCount;
            // Zero blocks left makes the difference equal the target, for example 12 - 0 = 12.
            if ((SessionAssistant.main.targetCount - FindObjectsOfType<Block>().Length) == SessionAssistant.main.targetCount)
            {
                ControlAssistant.main.isTouchOff = true;
            }
        }
    }
}

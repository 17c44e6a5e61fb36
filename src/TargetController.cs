/*
 * Shows the target icon that matches the level's target type. For score targets only, it also
 * writes the second-star score into targetText. Awake hides all four icons. OnEnable then calls
 * GetTargetText, which turns on the icon for the listed target type and returns the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetController : MonoBehaviour
{
	public GameObject targetScore;
	public GameObject targetBin;
	public GameObject targetBlock;
	public GameObject targetJelly;
	public Text targetText;

	private string blockText = " Blocks";
	private string jellyText = " Jelly";

	private void Awake()
	{
		targetScore.SetActive(false);
		targetBin.SetActive(false);
		targetBlock.SetActive(false);
		targetJelly.SetActive(false);
	}

	private void OnEnable()
	{
		string text = GetTargetText();
		// Only the score target has text. For the other types GetTargetText returns empty, and
		// targetText keeps its previous value.
		if (targetScore.activeSelf)
			targetText.text = text;
	}

	public string GetTargetText()
	{
		string text = string.Empty;
		// A target value outside these four cases leaves the icons as they are and returns an
		// empty string.
		switch (LevelProfile.main.target)
		{
			case FieldTarget.Block:
				targetBlock.SetActive(true);
				targetScore.SetActive(false);
				targetBin.SetActive(false);
				targetJelly.SetActive(false);
				break;
			case FieldTarget.Jelly:
				targetBlock.SetActive(false);
				targetScore.SetActive(false);
				targetBin.SetActive(false);
				targetJelly.SetActive(true);
				break;
			case FieldTarget.Special:
				targetBlock.SetActive(false);
				targetScore.SetActive(false);
				targetJelly.SetActive(false);
				targetBin.SetActive(true);
				break;
			case FieldTarget.Score:
				targetScore.SetActive(true);
				targetBin.SetActive(false);
				targetBlock.SetActive(false);
				targetJelly.SetActive(false);
				text = string.Empty + LevelProfile.main.secondStarScore;
				break;
		}
		return text;
	}
}

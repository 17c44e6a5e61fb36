/*
 * Builds a localized sentence describing the current level's goal from LevelProfile and
 * SessionAssistant, then shows it in an animated panel that dismisses itself. On enable, SetText
 * loads the localized fragments, GetObjectiveText assembles the sentence from them, and the show
 * clip starts. A coroutine waits three times the show clip's length and plays the hide clip. After
 * that clip's length, it asks ObjectiveController to hide the page. SetText must run before
 * GetObjectiveText, or the English defaults in the field initializers are used instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Animation))]
public class Objective : MonoBehaviour
{
	/// <summary>
	/// Static handle set in Awake, so ObjectiveController can read the tooltip flag without holding
	/// a reference.
	/// </summary>
	public static Objective main;

	public List<Sprite> binList = new List<Sprite>();
	public Image binImage;
	public Text objectiveText;
	public float hideInterval;

	private bool showSpecialTooltip;

	private string blueChip = "Crown";
	private string greenChip = "Goblet";
	private string yellowChip = "Treasure Box";
	private string and = " And ";
	private string move = " moves";
	private string inText = " in ";
	private string collectAll = "Collect all ";
	private string remove = "Remove ";
	private string reach = "Reach";
	private string blocks = " blocks ";
	private string jewelCase = " jewel case ";
	private int specialChipCount;

	private void Awake()
	{
		main = this;
	}

	private void OnEnable()
	{
		// Fragments are loaded first because the sentence below is concatenated from these fields.
		SetText();
		GLog.Log("Objective OnEnable TargetCount......" + SessionAssistant.main.targetCount);
		SetObjectiveText();
		ShowContentAnim();
	}

	private void OnDisable()
	{
		// When the panel closes, a negative gravity on SessionAssistant is clamped to zero.
		if (SessionAssistant.main.gravity <= 0)
			SessionAssistant.main.gravity = 0;
	}

	public void SetText()
	{
		Localization localization = GetComponent<Localization>();
		localization.LoadString();
		blueChip = localization.GetString("blueChips");
		greenChip = localization.GetString("greenChips");
		yellowChip = localization.GetString("yellowChips");
		and = localization.GetString("and");
		move = localization.GetString("moves");
		inText = localization.GetString("in");
		collectAll = localization.GetString("collectAll");
		remove = localization.GetString("remove");
		reach = localization.GetString("reach");
		blocks = localization.GetString(" blocks ");
		jewelCase = localization.GetString(" jewel case ");
	}

	private void SetObjectiveText()
	{
		GLog.Log("Objective SetText TargetCount......" + SessionAssistant.main.targetCount);
		objectiveText.text = GetObjectiveText();
	}

	private void SetObjectiveBin()
	{
		int worldNumber = LevelProfile.main.level / 8;
		if (LevelProfile.main.level % 8 == 0) worldNumber--;
		binImage.sprite = binList[worldNumber];
	}

	private void ShowContentAnim()
	{
		GetComponent<Animation>().Play("ShowObjective");
		StartCoroutine(ShowCompleted(GetComponent<Animation>()["ShowObjective"].length));
	}

	private void HideContentAnim()
	{
		// If the panel has already been deactivated, no hide clip plays and ObjectiveController is
		// not called from here.
		if (gameObject.activeSelf)
		{
			GetComponent<Animation>().Play("HideObjective");
			StartCoroutine(HideCompleted(GetComponent<Animation>()["HideObjective"].length));
		}
	}

	IEnumerator ShowCompleted(float waitTime)
	{
		// The panel stays visible for three times the show clip's length. For example, a 0.5 s
		// clip keeps it up for 1.5 s before hiding starts.
		yield return new WaitForSeconds(waitTime * 3);
		HideContentAnim();
	}

	IEnumerator HideCompleted(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		// The hand-off waits for the full hide clip, so the page is not switched off in the middle
		// of the animation.
		ObjectiveController.main.HideObjective();
	}

	public string GetObjectiveText()
	{
		string text = string.Empty;
		showSpecialTooltip = false;
		GLog.Log("Objective GetObjective TargetCount......" + SessionAssistant.main.targetCount);
		GLog.Log(" Time.time.................." + Time.time);

		// Each case joins fragments in a fixed order: verb, count or score, noun, "in", move
		// count, "moves". Any target value not listed returns an empty string.
		switch (LevelProfile.main.target)
		{
			case FieldTarget.Block:
				text = remove + SessionAssistant.main.targetCount + blocks + inText + LevelProfile.main.moveCount + move;
				break;
			case FieldTarget.Jelly:
				text  = remove + SessionAssistant.main.jellyTargetCount + jewelCase + inText + LevelProfile.main.moveCount + move;
				break;
			case FieldTarget.Score:
				text = reach + LevelProfile.main.secondStarScore + inText + LevelProfile.main.moveCount + move;
				break;
			case FieldTarget.Special:
				text = SpecialChipObjective();
				break;
		}
		return text;
	}

	public bool HasShowBinTooltip()
	{
		return showSpecialTooltip;
	}

	/// <summary>
	/// Chip names are joined in the fixed order blue, yellow, green, using the "and" fragment. For
	/// example, a level needing blue and green gives the blue name, the "and" fragment, then the
	/// green name. Required counts are not part of this sentence.
	/// </summary>
	private string SpecialChipObjective()
	{
		string text = string.Empty;
		string chipText = string.Empty;

		if (LevelProfile.main.blueSpecial > 0)
		{
			chipText = blueChip;
			specialChipCount++;
		}

		if (LevelProfile.main.yellowSpecial > 0)
		{
			if (!string.IsNullOrEmpty(chipText))
				chipText = chipText + and + yellowChip;
			else
				chipText = yellowChip;

			specialChipCount++;
		}

		if (LevelProfile.main.greenSpecial > 0)
		{
			if (!string.IsNullOrEmpty(chipText))
				chipText = chipText + and + greenChip;
			else
				chipText = greenChip;

			specialChipCount++;
		}

		text = collectAll + chipText + inText + LevelProfile.main.moveCount + move;
		return text;
	}
}

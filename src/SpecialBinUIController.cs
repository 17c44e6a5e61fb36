/*
 * Shows one counter bin for each special-chip colour the level requires, sizes and places them by
 * how many there are, and fills each with destroyed/required counts. On enable, every bin in
 * alBins is hidden. The required bins are then collected in the order blue, green, yellow,
 * activated, positioned and scaled, and their texts are set. The text fields are taken in Awake
 * from each bin's first child. SetSpecialBinTextValue can also be called alone to refresh the
 * counts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SpecialBinUIController : MonoBehaviour
{
	public static SpecialBinUIController main;

	public Image blueBin;
	public Image greenBin;
	public Image yellowBin;

	[HideInInspector]
	public Text blueText;
	[HideInInspector]
	public Text greenText;
	[HideInInspector]
	public Text yellowText;

	public List<Image> alBins = new List<Image>();

	private List<Image> combinationList = new List<Image>();

	void Awake()
	{
		main = this;
		// Each bin image needs its Text as child 0; GetChild(0) throws if a bin has no children.
		blueText = blueBin.transform.GetChild(0).GetComponent<Text>();
		greenText = greenBin.transform.GetChild(0).GetComponent<Text>();
		yellowText = yellowBin.transform.GetChild(0).GetComponent<Text>();
	}

	void OnEnable()
	{
		CalculateSpecialBinPosition();
	}

	void Update()
	{
	}

	public void CalculateSpecialBinPosition()
	{
		// Only bins listed in alBins are hidden here, so colours the level does not need stay off
		// only if they are in that list.
		InActivateAllBin(alBins);
		combinationList = FindCombinationList();
		ActivateBin(combinationList);

		// Fewer bins are drawn larger. Three sit at scale 1 at x -387, -164 and 63, 223 apart. Two
		// sit at scale 1.2 at x -293 and 0. One sits at scale 1.4 at x -150. With zero bins,
		// nothing is moved.
		if (combinationList.Count > 0)
		{
			if (combinationList.Count == 3)
			{
				combinationList[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-387, 0);
				combinationList[0].gameObject.transform.localScale = new Vector3(1, 1, 1);
				combinationList[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(-164, 0);
				combinationList[1].gameObject.transform.localScale = new Vector3(1, 1, 1);
				combinationList[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(63, 0);
				combinationList[2].gameObject.transform.localScale = new Vector3(1, 1, 1);
			}
			else if (combinationList.Count == 2)
			{
				combinationList[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-293, 0);
				combinationList[0].gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1);
				combinationList[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
				combinationList[1].gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1);
			}
			else if (combinationList.Count == 1)
			{
				combinationList[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-150, 0);
				combinationList[0].gameObject.transform.localScale = new Vector3(1.4f, 1.4f, 1);
			}
		}

		SetSpecialBinTextValue();
	}

	public void SetSpecialBinTextValue()
	{
		// All three texts are written, including those of hidden bins. For example, 3 destroyed of
		// 10 required shows "3/10".
		blueText.text = SpecialChipGenerator.main.destroyedBlueChip + "/" + LevelProfile.main.blueSpecial;
		greenText.text = SpecialChipGenerator.main.destroyedGreenChip + "/" + LevelProfile.main.greenSpecial;
		yellowText.text = SpecialChipGenerator.main.destroyedYellowChip + "/" + LevelProfile.main.yellowSpecial;
	}

	private List<Image> FindCombinationList()
	{
		// The order of these checks sets the left-to-right order of the bins: blue, green, yellow.
		List<Image> tempList = new List<Image>();
		if (LevelProfile.main.blueSpecial > 0)
		{
			tempList.Add(blueBin);
		}

		if (LevelProfile.main.greenSpecial > 0)
		{
			tempList.Add(greenBin);
		}

		if (LevelProfile.main.yellowSpecial > 0)
		{
			tempList.Add(yellowBin);
		}

		return tempList;
	}

	private void InActivateAllBin(List<Image> bins)
	{
		foreach (Image img in bins)
		{
			img.gameObject.SetActive(false);
		}
	}

	private void ActivateBin(List<Image> bins)
	{
		foreach (Image img in bins)
		{
			img.gameObject.SetActive(true);
		}
	}
}

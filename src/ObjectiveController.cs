/*
 * Controls visibility of the objective page. ShowObjective activates it. HideObjective, called by
 * Objective when its hide clip ends, shows the score tooltip when Objective asks for it,
 * deactivates the page and starts the in-level introduction.
 */
using UnityEngine;

public class ObjectiveController : MonoBehaviour 
{
	public static ObjectiveController main;

	public GameObject objectivePage;

	public bool isActivated;

	private void Awake()
	{
		main = this;
		isActivated = false;
	}

	private void OnEnable()
	{
		// The page starts hidden each time this controller is enabled, whatever its state in the
		// scene.
		objectivePage.SetActive(false);
		isActivated = false;
	}

	#region Objective 
	public void ShowObjective()
	{
		objectivePage.SetActive(true);
		isActivated = true;
	}

	public void HideObjective()
	{
		GLog.Log("Objective Hide................." + Objective.main.HasShowBinTooltip());
		if (Objective.main.HasShowBinTooltip())
		{
			ScoreCalculation.main.ShowTooltip();
		}
		objectivePage.SetActive(false);
		isActivated = false;
		// Closing the objective starts the in-level introduction, which goes on to the tutorial
		// page.
		Introduction.main.introInLevel = true;
		Introduction.main.ShowIntroduction();
	}
	#endregion
}

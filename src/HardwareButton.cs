/*
 * Maps the Escape key and app focus or pause events to page navigation. Escape closes an open
 * alert popup first. Otherwise the current page name is looked up in the inspector-set name lists
 * to go back, open Quit or take a page-specific action. Losing focus or pausing on the Field page
 * opens Pause after suspending any active tutorial.
 */
using UnityEngine;

public class HardwareButton : MonoBehaviour {

    public string[] popUpForQuit;
    public string[] popUpForPrevious;
    public string[] popUpForSpecific;
    public string[] popUpForPrompt;
	
    void Update()
    {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // The alert popup takes precedence, so Escape never navigates while it is open.
                if (!AlertPopUp.Instance.alertPopup.activeSelf)
                {
                    print("Popup not active");
                ReactAccordingCurrentPage();
                }
                else
                {
                    AlertPopUp.Instance.CloseButton();
                }
             
            }

            if (Input.GetKeyDown(KeyCode.T))
            {
                Debug.Log("Time scale...." + Time.timeScale);
            }
    }

    void ReactAccordingCurrentPage()
    {
        // All three lists are checked in turn with no early exit, so a page name listed in more
        // than one runs each matching action.
        foreach (string str in popUpForPrevious)
        {
            if(str.Equals(UIServer.main.currentVisiblePage))
            {
                UIServer.main.ShowPreviousPage();
            }
        }

        foreach (string str in popUpForQuit)
        {
            if(str.Equals(UIServer.main.currentVisiblePage))
            {
                UIServer.main.ShowPage("Quit");
            }
        }

        foreach (string str in popUpForSpecific)
        {
            if(str.Equals(UIServer.main.currentVisiblePage))
            {
                // Back from the level list is ignored while the session reports movement, and
                // isScrolling is set before returning.
                if (str.Equals("LevelList") && !SessionAssistant.main.isMoving)
                {
                    SessionAssistant.main.isScrolling = true;
					UIServer.main.BackToMainMenu("LevelList");
                }
                if (str.Equals("SettingsPanel"))
                {
                    UIServer.main.ShowPage("MainMenu");
                }
                // Pause opens only when no tutorial is running and the session allows the quit
                // popup.
                if (str.Equals("Field") && !TutorialPage.main.IsTutorialActive() && SessionAssistant.main.showQuitPopUp)
                {
                    UIServer.main.ShowPage("Pause");
                }
            }
           
        }
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if(UIServer.main.currentVisiblePage == "Field" && !hasFocus)
        {
            TutorialPause();
            UIServer.main.ShowPage("Pause");
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if(UIServer.main.currentVisiblePage == "Field" && pauseStatus)
        {
            TutorialPause();
            UIServer.main.ShowPage("Pause");
        }
    }

    /// <summary>
    /// Hides the tutorial pages and their children and marks the tutorial as paused; does nothing
    /// when no tutorial is active.
    /// </summary>
    public void TutorialPause()
    {
        if(TutorialPage.main.IsTutorialActive())
        {
            TutorialPage.main.TutorialPages.SetActive(false);
            TutorialPage.main.DisableAllTutorialChild();
            TutorialPage.main.tutorialPause = true;
        }
    }
}

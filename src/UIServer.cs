using UnityEngine;

/// <summary>
/// Shows one page at a time. The pages are the CPanel objects under this one, named as ShowPage
/// is called.
/// </summary>
public class UIServer : MonoBehaviour
{
    public static UIServer main;

    public int userDefaultLives = 5;
    public string currentVisiblePage;
    private string shownPage;
    private string previousPage;
    private CPanel[] pages;

    void Awake()
    {
        main = this;
        pages = GetComponentsInChildren<CPanel>(true);
    }

    void Start()
    {
        ShowPage("MainMenu");
    }

    public void ShowPage(string name)
    {
        // Showing the page already shown keeps the page before it.
        if (name != shownPage)
            previousPage = shownPage;
        shownPage = name;
        foreach (CPanel page in pages)
        {
            page.SetActive(page.name == name);
        }
        if (name == "Pause")
            SetPause(true);
    }

    /// <summary>
    /// currentVisiblePage follows at the end of the frame, so a back key handled in Update acts
    /// only on the page it was pressed on.
    /// </summary>
    void LateUpdate()
    {
        currentVisiblePage = shownPage;
    }

    /// <summary>
    /// Resuming re-shows a tutorial that HardwareButton hid when the game was paused.
    /// </summary>
    public void SetPause(bool pause)
    {
        Time.timeScale = pause ? 0f : 1f;
        if (!pause && TutorialPage.main.tutorialPause)
        {
            TutorialPage.main.tutorialPause = false;
            TutorialPage.main.TutorialPages.SetActive(true);
            TutorialPage.main.ShowCurrentTutorial();
        }
    }

    public void ShowPreviousPage()
    {
        ShowPage(previousPage);
    }

    public void BackToMainMenu()
    {
        // Leaving a paused level for the menu lets time run again.
        Time.timeScale = 1f;
        ShowPage("MainMenu");
    }

    public void BackToMainMenu(string from)
    {
        BackToMainMenu();
    }

    public void YestoQuit_Clicked()
    {
        Application.Quit();
    }

    public void NotoQuit_Clicked()
    {
        ShowPreviousPage();
    }
}

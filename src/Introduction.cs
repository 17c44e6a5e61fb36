using System.Collections.Generic;
using UnityEngine;

public class Introduction : MonoBehaviour {
    public static Introduction main;
    public GameObject introductionPage;
    public GameObject[] introPages;

    [HideInInspector]
    public bool isInroCompleted;//Determines the value if Introductory tutorial has been completed
    [HideInInspector]
    public int pageCount;//Page number controller
    [HideInInspector]
    public int maximumPage;//Determines the maximum available page

    [System.Serializable]
    public struct IntroInfo {
        public int highestLevelNumber;
        public pageInfo beforeLevel;
        public pageInfo inLevel;
    }
    [System.Serializable]
    public struct pageInfo {
        public GameObject[] introData;
    }

    [Header("Info")]
    public IntroInfo[] introInfo;

    [HideInInspector]
    public bool introInLevel;//Determines the introduction tutorial is shown before level or in level

    public List<int> introCheckPoint = new List<int>();
    public Dictionary<int, IntroInfo> introDict = new Dictionary<int, IntroInfo>(); 

    private void Awake() {
        main = this;
        pageCount = 0;
        DisableAllIntroChild();
        introductionPage.SetActive(false);

        InactiveAllChild();
        AddAllIntroPages();
    }

    /// <summary>
    /// Adds all intro pages in Dictionary and accessed with their keys.
    /// </summary>
    private void AddAllIntroPages() {
        for (int i = 0; i < introInfo.Length; i++) {
            // Dictionary.Add throws on a repeated key, so each highestLevelNumber must appear only
            // once in introInfo.
            introDict.Add(introInfo[i].highestLevelNumber, introInfo[i]);
        }
    }

    private void OnEnable() {
    }

    /// <summary>
    /// It shows the next tutorial panel accoringling to page number.
    /// </summary>
    public void ShowNextIntro() {
        DisableAllIntroChild();
        // maximumPage is copied from introPages.Length in ShowIntroduction, so introPages must not
        // change until the last call.
        if (pageCount == maximumPage) {//If maximum pages are crosssed
            SavePageNumberForRestrictIntro();
            if (introInLevel)
                TutorialPage.main.ShowTutorialPage();//Show the highligting tutorial if current intro has been shown in level
        }
        else {//Otherwise show the next pages
            GLog.Log("ShowIntro..");
            introductionPage.SetActive(true);
            introPages[pageCount].SetActive(true);
            introPages[pageCount].GetComponent<TutorialAnim>().ShowHideAnim();
            pageCount++;

        }
    }

    /// <summary>
    /// It returns number of childs active in the introduction page.
    /// </summary>
    public int NumberOfchildActive() {
        int numberOfChildActive = 0;
        if (introductionPage.activeSelf) {
            foreach (Transform t in introductionPage.transform) {
                if (t.gameObject.activeSelf) {
                    numberOfChildActive++;
                }
            }
        }
        return numberOfChildActive;
    }

    /// <summary>
    /// It returns boolean value if any introchild is active.
    /// </summary>
    /// <returns>It returns a boolean value</returns>
    public bool IsAnyChildActive() {
        int numberOfActivePage = NumberOfchildActive();
        if (numberOfActivePage >= 1) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// It disables all the childs of the introduction page.
    /// </summary>
    public void DisableAllIntroChild() {
        // Active children play the hide animation, which deactivates them when it ends. Nothing
        // runs while introductionPage itself is inactive.
        if (introductionPage.activeSelf) {
            foreach (Transform t in introductionPage.transform) {
                if (t.gameObject.activeSelf) {
                    t.GetComponent<TutorialAnim>().ShowHideAnim(false);
                }
                else {
                    t.gameObject.SetActive(false);
                }
            }
        }
    }
    
    /// <summary>
    /// It disables all child of intorduction page.
    /// </summary>
    public void InactiveAllChild() {
        foreach (Transform t in introductionPage.transform) {
            t.gameObject.SetActive(false);
        }
    }
    //Gets already visited page from Local storage.
    public List<string> GetAlreadyVisitedPage() {
        List<string> visitedPage = new List<string>();

        if (GPrefs.GetString("VisitedPage", string.Empty) != string.Empty) {
            visitedPage = Helper.StrToObject<List<string>>(GPrefs.GetString("VisitedPage"));
        }
        return visitedPage;
    }
    //Save the visited Pages in  Local Storage.
    public void SavePageNumberForRestrictIntro() {
        List<string> alreadyVisitedPage = GetAlreadyVisitedPage();
        // Keys are tied to HighestLevelCounter, default 1, not to the level being played. Each key
        // is "InLevel_N" or "BeforeLevel_N".
        int currentLevel = GPrefs.GetInt("HighestLevelCounter", 1);
        string keyMessage = string.Empty;
        if (introInLevel) {
            keyMessage = "InLevel_" + currentLevel;
            // Each key is stored only once, and storage is written only when a key is new.
            if (!alreadyVisitedPage.Contains(keyMessage)) {
                alreadyVisitedPage.Add(keyMessage);
                GPrefs.SetString("VisitedPage", Helper.ObjectToStr<List<string>>(alreadyVisitedPage));
            }
        } else {
            keyMessage = "BeforeLevel_" + currentLevel;
            if (!alreadyVisitedPage.Contains(keyMessage)) {
                alreadyVisitedPage.Add(keyMessage);
                GPrefs.SetString("VisitedPage", Helper.ObjectToStr<List<string>>(alreadyVisitedPage));
            }
        }
    }

    /// <summary>
    /// It Shows the introducation tuorial.
    /// </summary>
    public void ShowIntroduction() {
        // Visible pages are cleared before deciding, so a leftover page never stays on screen.
        introductionPage.SetActive(false);
        InactiveAllChild();
        if (IsIntroInProperPosition()) {
            pageCount = 0;
            maximumPage = introPages.Length;
            ShowNextIntro();
        } else {
            // When there is no intro to show, the in-level path still goes on to the highlight
            // tutorial.
            if (introInLevel) {
                TutorialPage.main.ShowTutorialPage();
            }
        }
    }

    /// <summary>
    /// It determines if the current level is suitable for introduction.
    /// </summary>
    /// <returns>It returns a boolean value</returns>
    public bool IsIntroInProperPosition() {
        int currentLevel = GPrefs.GetInt("HighestLevelCounter", 1);
        // introPages is cleared on every call and stays null whenever this returns false.
        introPages = null;
        if (introDict.ContainsKey(currentLevel)) {
            if (introInLevel) {
                if (!AlreadyVisited(("InLevel_" + currentLevel)))//If intro has been already shown, don't shown again.
                {
                    pageCount = 0;
                    introPages = introDict[currentLevel].inLevel.introData;
                    // A level whose introData is empty counts as having no intro.
                    if (introPages.Length > 0)
                        return true;
                }
            } else {

                if (!AlreadyVisited("BeforeLevel_" + currentLevel)) {
                    pageCount = 0;
                    introPages = introDict[currentLevel].beforeLevel.introData;
                    if (introPages.Length > 0)
                        return true;
                }

            }
        }

        return false;
    }

    /// <summary>
    /// It checks if the page has been already visited or not to avoid intro shows again.
    /// </summary>
    private bool AlreadyVisited(string key) {
        List<string> alreadyVisitedPage = new List<string>();
        if (GPrefs.GetString("VisitedPage", string.Empty) != string.Empty) {
            alreadyVisitedPage = Helper.StrToObject<List<string>>(GPrefs.GetString("VisitedPage", string.Empty));

            if (alreadyVisitedPage.Contains(key)) {

                return true;
            }
        }
        return false;
    }

}

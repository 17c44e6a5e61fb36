/*
 * Guides a level's tutorial by showing its pages one at a time and limiting which slot the player
 * may use and which way a chip may move. Awake indexes the inspector entries by level number.
 * ShowTutorialPage opens the first page whose GameObject name is not yet in the level's visited
 * list, stored in GPrefs under "VisitedLevel_" plus the level. HideAllPage records that page and
 * closes the container. Move checks call IsInteractableSlot and IsMovingRightDirection, which use
 * the page index chosen by ShowCurrentTutorial to pick the matching slot entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialPage : MonoBehaviour
{
    public static TutorialPage main;

    public GameObject TutorialPages;

    [System.Serializable]
    public class TutorialSlotProperty
    {
        public Side MovementSide;
        public string interactableSlot;                                         //current slot
    }

    /// <summary>
    /// Pages and slot entries pair by index: while turorialPages[n] is shown, slotProperty[n] names
    /// the one slot the player may use and the side its chip must move.
    /// </summary>
    [System.Serializable]
    public struct TutorialInfo
    {
        public int levelNumber;                                                         //use to decide which level we are going to update
        public GameObject[] turorialPages;                                              //level diffrent tutorialPage
        public TutorialSlotProperty[] slotProperty;
    }

    public TutorialInfo[] info;

    /// <summary>
    /// Cached entry for the current level, which most methods refresh before reading it.
    /// ShowCurrentTutorial reads levelNumber before its own refresh, so the caller must have set
    /// this first.
    /// </summary>
    private TutorialInfo currentTutorialInfo;                   

    private Dictionary<int, TutorialInfo> dInfo = new Dictionary<int, TutorialInfo>();      //use to store tutorial data in dictionary

    [HideInInspector]
    public bool canShowTutorial;

    /// <summary>
    /// Index of the page shown by ShowCurrentTutorial; IsInteractableSlot uses it to pick the
    /// allowed slot.
    /// </summary>
    [HideInInspector]
    public int tutorialPageNumber;
    private string currentVisitedPage;                                  //for storing currentVisitedpage

	private List<string> alreadyVisitedPage = new List<string>();

    public bool tutorialPause;

    /// <summary>
    /// Keeps the level 3 skip button from being shown more than once for the lifetime of this
    /// component.
    /// </summary>
    bool isOneTime;

	void Awake ()
    {
        main = this;
        dInfo = new Dictionary<int, TutorialInfo>();
        foreach (var _info in info)
        {
            // Add throws if two entries share a levelNumber, so each level may have only one
            // entry.
            dInfo.Add(_info.levelNumber, _info);
        }
        tutorialPageNumber = 0;
        // All pages start hidden so that only the one chosen by ShowCurrentTutorial becomes
        // visible.
        DisableAllTutorialChild();
        TutorialPages.SetActive(false);
    }

    void Start()
    {
      
    }

    public bool IsInteractableSlot(Chip chip)                                    //decides whether dropped slot is intractable or not
    {
        // Inside an open tutorial, only the slot for the current page is allowed, matched against
        // the name of the chip's parent object. For example, with tutorialPageNumber 1, only
        // slotProperty[1].interactableSlot passes.
        if (!IsDictionaryEmpty() && IsTutorialPageOpen() && dInfo.ContainsKey(LevelProfile.main.level))
        {
            currentTutorialInfo = dInfo[LevelProfile.main.level];
            bool returnVal = false;
            string[] interactableSlots = FindActiveSlots(tutorialPageNumber);
            foreach (var _slot in interactableSlots)
            {
                if (_slot == chip.transform.parent.name)
                {
                    returnVal = true;
                    break;
                }
                else
                {
                    returnVal = false;
                }
            }
            if (returnVal)
            {
                return true;
            }
            return false;
        }
        else
        {
            // Outside an open tutorial, moves are blocked while the introduction shows. They are
            // also blocked on a tutorial level with no visited record, which is the state before
            // any page has been hidden and after LoadCurrentPageTutorialData clears partial
            // progress.
            if(Introduction.main.introductionPage.activeSelf)
            {
                return false;
            }
            if(GPrefs.GetString("VisitedLevel_" + LevelProfile.main.level, "Null")=="Null"&&!IsDictionaryEmpty())
            {
                return false;
            }
            return true;
        }
    }

    string[] FindActiveSlots(int number)                                                                      //find all the interactable slots from current tutorial info
    {
        // Holds one slot name. If the page index is past the end of slotProperty, the exception is
        // logged and the entry stays null, so no chip matches.
        string[] defaultSlot = new string[1];
        for (int _node = 0; _node < 1; _node++)
        {
            try
            {
                defaultSlot[_node] = currentTutorialInfo.slotProperty[number + _node].interactableSlot;
            }
            catch (System.Exception e)
            {
                Debug.Log("Exception....."+e);
            }
        }
        return defaultSlot;
    }

    public bool IsMovingRightDirection(Side side, string slotName)                                       //decides whether chip has to move in left or dropped slot is right                     
    {
        if (!IsDictionaryEmpty() && IsTutorialPageOpen())
        {
            if (dInfo.ContainsKey(LevelProfile.main.level))
            {
                currentTutorialInfo = dInfo[LevelProfile.main.level];
                // A wrong side still passes when the skip flag on ControlAssistant is set. Levels
                // without a tutorial and closed tutorials allow any side.
                if (currentTutorialInfo.slotProperty[GetCurrentSlotIndex(slotName)].MovementSide == side)
                {
                    return true;
                }
                else
                {
                    if(ControlAssistant.main.isSkipTutorial)
                    {
                        return true;
                    }
                    return false;
                }
            }
            return true;
        }
        else
        {
            return true;
        }
    }

    public int GetCurrentSlotIndex(string _slotName)                                                     //From current tutorialInfo we find out the current slot
    {
        // Returns the first entry whose slot name matches, or 0 when none does, so an unknown name
        // is checked as the first slot.
        int index = 0;
        for (int i = 0; i < currentTutorialInfo.slotProperty.Length; i++)
        {
            if (currentTutorialInfo.slotProperty[i].interactableSlot == _slotName)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    bool IsTutorialPageOpen()
    {
        // Counts as open only while the introduction page is hidden, even if the container is
        // active.
        return TutorialPages.activeSelf && !Introduction.main.introductionPage.activeSelf;
    }

    public void ShowTutorialPage()
    {
        if(Introduction.main.introductionPage.activeSelf)
        {
            Introduction.main.introductionPage.SetActive(false);
        }
        if (!IsDictionaryEmpty())
        {
            if (IsTutorialActive())
            {
                // An already open container is left as it is, so repeated calls do not restart or
                // change the current page.
                if(!TutorialPages.activeSelf)
                {
                    currentTutorialInfo = dInfo[LevelProfile.main.level];
                    TutorialPages.SetActive(true);
                    DisableAllTutorialChild();                                                                  //Disable all the current tutorial way
                    ShowCurrentTutorial();                                                                      //Show current tutorial after ShowTutorialPage() is called
                }
            }
            else
            {
                // Closed when every page of this level's tutorial has been visited.
                TutorialPages.SetActive(false);
            }
        }
        else
        {
            TutorialPages.SetActive(false);
        }
    }

    public void HideAllPage()                                   
    {
        // A page counts as visited only when closed through here; the record then keeps the
        // tutorial from reopening on this level.
        SetAlreadyVisitedPage(currentVisitedPage);
        TutorialPages.SetActive(false);
    }

    public void DisableAllTutorialChild()                                                               //used to hide all child
    {
        foreach (Transform _child in TutorialPages.transform)
        {
            _child.gameObject.SetActive(false);
        }
    }

    public int NumberOfchildActive()                                                                    //used to count active child of tutorial way manager 
    {
        int numberToReturn = 0;
        if (TutorialPages.activeSelf)
        {
            foreach (Transform child in TutorialPages.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    numberToReturn++;
                }
            }
        }
        return numberToReturn;
    }

    public bool IsAnyChildActive()                                                                      //used to decide whether any child of tutorialWayManager is active or not
    {
        int number = NumberOfchildActive();
        if (number >= 1)
        {
            return true;
        }
        return false;
    }

    public bool IsTutorialActive()                                                                  //function used to decide whether current tutorial is to be shown in screen or not
    {
        if (!IsDictionaryEmpty())
        {
            // Reloaded from storage on each call, so pages recorded by SetAlreadyVisitedPage are
            // seen at once.
            alreadyVisitedPage = GetAlreadyVisitedPage();
            currentTutorialInfo = dInfo[LevelProfile.main.level];
            for (int _node = 0; _node < currentTutorialInfo.turorialPages.Length; _node++)
            {
                if (!alreadyVisitedPage.Contains(currentTutorialInfo.turorialPages[_node].transform.name))      //if alreadyVisitedPage is not containing the page then 
                {
                    Debug.Log("Button Function Disable");
                    return true;
                }
            }
        }
        return false;
    }

    public void ShowCurrentTutorial()
    {
        // The skip button appears on levels 1 and 2 every time, and on level 3 only the first time
        // in this component's lifetime.
        if(currentTutorialInfo.levelNumber == 3 && !isOneTime)
        {
            isOneTime = true;
            ControlAssistant.main.skipBttn.SetActive(true);
        }
        if(currentTutorialInfo.levelNumber == 1 || currentTutorialInfo.levelNumber == 2)
        {
            ControlAssistant.main.skipBttn.SetActive(true);
        }
        if (!IsDictionaryEmpty())
        {
            alreadyVisitedPage = GetAlreadyVisitedPage();
            currentTutorialInfo = dInfo[LevelProfile.main.level];
            // Picks the first unvisited page in array order. For example, pages A, B and C with A
            // visited shows B and sets tutorialPageNumber to 1.
            for (int _node = 0; _node < currentTutorialInfo.turorialPages.Length; _node++)
            {
                if (!alreadyVisitedPage.Contains(currentTutorialInfo.turorialPages[_node].transform.name))      //if alreadyVisitedPage is not containing the page then 
                {
                    tutorialPageNumber = _node;
                    currentVisitedPage = currentTutorialInfo.turorialPages[_node].transform.name;                    //stored as visited when HideAllPage() is called
                    if (!currentTutorialInfo.turorialPages[_node].activeSelf)                                    //if gameobject is not active then only setActive
                    {
                        currentTutorialInfo.turorialPages[_node].SetActive(true);
                    }
                    break;
                }
            }
        }
    }

    public void SetAlreadyVisitedPage(string val)
    {
        // Reads the stored list first so pages recorded earlier are kept; a name already present
        // is not saved again.
        alreadyVisitedPage = GetAlreadyVisitedPage();
        if (!alreadyVisitedPage.Contains(val))
        {
            alreadyVisitedPage.Add(val);
            GPrefs.SetString("VisitedLevel_" + LevelProfile.main.level, Helper.ObjectToStr(alreadyVisitedPage));
        }
    }

    public List<string> GetAlreadyVisitedPage()                                  //Get data from Gprefs
    {
        List<string> returnVal = new List<string>();
        // "Null" is the default passed for a missing key, so a missing record gives an empty list.
        if (GPrefs.GetString("VisitedLevel_" + LevelProfile.main.level, "Null") != "Null")
        {
            returnVal = Helper.StrToObject<List<string>>(GPrefs.GetString("VisitedLevel_" + LevelProfile.main.level));
        }
        return returnVal;
    }

    public void LoadCurrentPageTutorialData()                                     //clears the stored visited pages of this level if any page is still unvisited
    {
        if(!IsDictionaryEmpty())
        {
            alreadyVisitedPage = GetAlreadyVisitedPage();
            currentTutorialInfo = dInfo[LevelProfile.main.level];
            // Once every page is visited, the record is kept and the tutorial stays done. Partial
            // progress is removed, so the tutorial restarts from its first page.
            for (int _node = 0; _node < currentTutorialInfo.turorialPages.Length; _node++)
            {
                if (!alreadyVisitedPage.Contains(currentTutorialInfo.turorialPages[_node].transform.name))      //if alreadyVisitedPage is not containing the page then 
                {
                    GPrefs.DeleteKey("VisitedLevel_" + LevelProfile.main.level);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns true when the current level has no entry, even if other levels have entries. Every
    /// tutorial check goes through this first.
    /// </summary>
    bool IsDictionaryEmpty()
    {
        if (dInfo.ContainsKey(LevelProfile.main.level))
        {
            return false;
        }
        return true;
    }
}

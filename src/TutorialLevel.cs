using System.Collections.Generic;
using UnityEngine;

public class TutorialLevel : MonoBehaviour {
    public static TutorialLevel main;
    TextAsset asset;
    int[,] levelIds;

    int totalChips;
    public List<int> tutorialLevels = new List<int>();

    private void Awake() {
        main = this;
    }

    /// <summary>
    /// It loads the highlighting tutorial lines to be shown in the particular level.
    /// </summary>
    /// <param name="levelNumber">level that you wish to show highlightning.</param>
    public void LoadTutorialLevel(int levelNumber = 0) {
        // Levels not in tutorialLevels leave levelIds and totalChips unchanged.
        if (tutorialLevels.Contains(levelNumber)) {
            // A missing resource makes asset null, and reading asset.text then throws.
            asset = Resources.Load("Levels/Level" + levelNumber) as TextAsset;

            string receivedText = asset.text;
            GLog.Log("The received text:===============>>>>>>>>>>>>>>>>>>>>>>" + receivedText);
            // Lines split on '\n' only. The Trim below removes a trailing '\r'.
            string[] rows = receivedText.Split(new char[] { '\n' });

            // Reversing makes the last text line y = 0, the bottom row. Lines "A","B","C" become
            // "C","B","A".
            string[] reversedRows = GenerateReverseStringArray(rows);
            levelIds = new int[LevelProfile.main.width, LevelProfile.main.height];
            for (int y = 0; y < reversedRows.Length; y++) {
                string line = reversedRows[y];
                if (line == null) {
                    GLog.Log("[Levels] The data format is corrupted!");
                    break;
                }
                // Spaces are dropped, so each remaining character is one cell. Non-digits become
                // -1. Lines longer than width, or more lines than height, go out of range.
                line = line.Trim().Replace(" ", string.Empty);
                for (int x = 0; x < line.Length; x++) {
                    int chipId = (int)char.GetNumericValue(line[x]);
                    levelIds[x, y] = chipId;
                }
            }

            // Resetting the count lets ShowTutorial run again for the new layout.
            totalChips = 0;
            TutorialPage.main.LoadCurrentPageTutorialData();

        }
    }

    /// <summary>
    ///  It revereses the string in the array. So that highlightning arrangement can be taken.
    /// </summary>
    private string[] GenerateReverseStringArray(string[] rows) {
        string[] reverseArr = new string[rows.Length];
        for (int j = rows.Length - 1; j >= 0; j--) {
            reverseArr[rows.Length - j - 1] = rows[j];
        }
        return reverseArr;

    }

    ///<summary>
    /// It returns Id of tutorial chip to be highlighted.
    ///</summary>
    public int GetTutorialChipId(int x, int y) {
        // Every lookup counts as one chip. On an 8x9 field, ShowTutorial turns false after 72
        // lookups.
        totalChips += 1;
        return levelIds[x, y];
    }

    /// <summary>
    /// It determines if the tutorial should be shown in the given level.
    /// </summary>
    /// <returns>It returns a boolean value</returns>
    public bool ShowTutorial() {
        // All four conditions must hold. HighestLevelCounter defaults to 0 here but to 1 in
        // Introduction.
        if (tutorialLevels.Contains(LevelProfile.main.level) && TutorialPage.main.IsTutorialActive()
         && LevelProfile.main.level >= GPrefs.GetInt("HighestLevelCounter", 0)
         && totalChips < (LevelProfile.main.width * LevelProfile.main.height)) {

            return true;
        } else {

            return false;
        }
    }
}

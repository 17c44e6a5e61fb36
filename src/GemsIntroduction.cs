/*
 * When enabled, shows the gem sprite for the current level's entry and adds a caption only the
 * first time that gem type appears; the three lists are paired by index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GemsIntroduction : MonoBehaviour
{
    public List<int> levelNumbers;
    public List<string> gemsType;
    public List<Sprite> gemsSprite;
    [Header("Dynamic Gems")]
    public Text introductionText;
    public Image gemsImage;

    private void OnEnable()
    {
        for (int i=0;i<levelNumbers.Count;i++)
        {
        if(levelNumbers[i] == LevelProfile.main.level)
        {
            showIntro(i,gemsType[i]);
            break;
        }
            // This runs only for entries that don't match, so with no match the last entry's
            // sprite stays shown.
            introductionText.text = string.Empty;
            gemsImage.sprite = gemsSprite[i];
        }
    }
    
    void showIntro(int index, string type)
    {
            // A stored value of 1 under the type name marks it as seen, and both branches store
            // it.
            if (GPrefs.GetInt(type, 0) != 1)
            {
                introductionText.text = "New GamePlay";
                GPrefs.SetInt(type, 1);
                gemsImage.sprite = gemsSprite[index];
            }
            else
            {
                introductionText.text = string.Empty;
                GPrefs.SetInt(type, 1);
                gemsImage.sprite = gemsSprite[index];
            }
    }
}

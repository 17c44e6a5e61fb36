/*
 * Resets the help scroll view to the top and fills its Text elements from the localization
 * resource whenever the page is enabled; the back button returns to the settings panel with a
 * click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using Kakera;

public class HelpPage : MonoBehaviour
{
    [Header("Localization of HelpPage")]
    public Text[] allTextElements;

    public ScrollRect helpPage;
    private void OnEnable()
    {
        // A normalized vertical position of 1 is the top of the content.
        helpPage.verticalNormalizedPosition = 1;
        SetText();
    }
    public void SetText()
    {
        Localization localization = GetComponent<Localization>();
        localization.LoadString();
        // Keys are written in array order, so each Text element must sit at its key's index. The
        // 22 keys fill indices 0 to 21, so the array needs at least 22 entries or the walk throws
        // IndexOutOfRangeException.
        int i = 0;
        allTextElements[i].text = localization.GetString("help");
        i++;
        allTextElements[i].text = localization.GetString("story");
        i++;
        allTextElements[i].text = localization.GetString("storyDes");
        i++;
        allTextElements[i].text = localization.GetString("blueJewel");
        i++;
        allTextElements[i].text = localization.GetString("blueJewelText");
        i++;
        allTextElements[i].text = localization.GetString("specialJewel");
        i++;
        allTextElements[i].text = localization.GetString("specialJewelTxt");
        i++;
        allTextElements[i].text = localization.GetString("wrappedTxt");
        i++;
        allTextElements[i].text = localization.GetString("multiColouredTxt");
        i++;
        allTextElements[i].text = localization.GetString("coin");
        i++;
        allTextElements[i].text = localization.GetString("coinTxt");
        i++;
        allTextElements[i].text = localization.GetString("jewelCase");
        i++;
        allTextElements[i].text = localization.GetString("jewelTxt");
        i++;
        allTextElements[i].text = localization.GetString("block");
        i++;
        allTextElements[i].text = localization.GetString("blockTxt");
        i++;
        allTextElements[i].text = localization.GetString("collectable");
        i++;
        allTextElements[i].text = localization.GetString("collectableTxt");
        i++;
        // Indices 17 onward hold the booster heading and the three hammer texts.
        allTextElements[i].text = localization.GetString("booster");
        i++;
        allTextElements[i].text = localization.GetString("hammer1Txt");
        i++;
        allTextElements[i].text = localization.GetString("hammer2Txt");
        i++;
        allTextElements[i].text = localization.GetString("hammer3Txt");
        i++;
        // The last entry, at index 21.
        allTextElements[i].text = localization.GetString("jewelCaseTutorial_Text");
    }
    public void BackButton()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        UIServer.main.ShowPage("SettingsPanel");
    }
}

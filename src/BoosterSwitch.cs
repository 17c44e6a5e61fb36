/*
 * Localizes the switch booster popup's title whenever it is enabled; cancelling plays the button
 * sound and switches back to the Field page.
 */
using UnityEngine;
using Kakera;
using UnityEngine.UI;

public class BoosterSwitch : MonoBehaviour
{
    [Header("Localization of BoosterSwitch")]
    public Text[] allTextElements;

    private void OnEnable()
    {
        SetText();
    }
    public void SetText()
    {
        Localization localization = GetComponent<Localization>();
        localization.LoadString();
        int i = 0;
        // The key is looked up in the resource named after this GameObject, which was loaded just
        // above.
        allTextElements[i].text = localization.GetString("titleText");
    }
    public void CancelButton()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        UIServer.main.ShowPage("Field");
    }
}

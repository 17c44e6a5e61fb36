/*
 * Localizes the lose popup when it is enabled and handles its replay and menu buttons, both of
 * which do nothing while CPanel.uiAnimation is positive.
 */
using UnityEngine;
using Kakera;
using UnityEngine.UI;

public class LosePopUp : MonoBehaviour
{
    [Header("Localization of LosePopUp")]
    public Text[] allTextElements;

    private void OnEnable()
    {
        SetText();
    }

    public void SetText()
    {
        Localization localization = GetComponent<Localization>();
        localization.LoadString();
        // Five keys fill indices 0 to 4, so the array needs five elements in this order.
        int i = 0;
        allTextElements[i].text = localization.GetString("failed");
        i++;
        allTextElements[i].text = localization.GetString("oops");
        i++;
        allTextElements[i].text = localization.GetString("score");
        i++;
        allTextElements[i].text = localization.GetString("replay");
        i++;
        allTextElements[i].text = localization.GetString("menu");
    }
    public void ReplayButton()
    {
        // A click during a UI animation is dropped without playing the sound.
        if (CPanel.uiAnimation <= 0)
        {
            ButtonAudio.instance.ButtonAudioPlay();
            Debug.Log("Loose   Replay Bttn Click.......");
            SessionAssistant.main.RestartLevel();
        }
    }
	public void MenuButton()
    {
        if (CPanel.uiAnimation <= 0)
        {
            ButtonAudio.instance.ButtonAudioPlay();
            UIServer.main.BackToMainMenu();
            SessionAssistant.main.winPageNotShow = true;
        }
    }
}

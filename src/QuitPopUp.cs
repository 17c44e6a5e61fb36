/*
 * Shows the quit confirmation popup: it swaps the ads for a custom banner while open, localizes
 * its two texts and hands the yes or no decision to UIServer.
 */
using UnityEngine;
using Kakera;
using UnityEngine.UI;

public class QuitPopUp : MonoBehaviour
{
    [Header("Localization of QuitPopUp")]
    public Text[] allTextElements;

    private void OnEnable()
    {
        // The custom banner shown here is hidden again in OnDisable.
        Admob.Instance.HideAllAds();
        Admob.Instance.ShowCustomBannerAds();
        SetText();
    }
    private void OnDisable()
    {
        Admob.Instance.HideCustomBannerAds();
    }
    public void SetText()
    {
        Localization localization = GetComponent<Localization>();
        localization.LoadString();
        int i = 0;
        // The array needs at least two elements, in this order.
        allTextElements[i].text = localization.GetString("quitText");
        i++;
        allTextElements[i].text = localization.GetString("moreGamesText");
    }
    public void YesBttnClick()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        UIServer.main.YestoQuit_Clicked();
    }
    public void NoBttnClick()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        UIServer.main.NotoQuit_Clicked();
    }
    /// <summary>
    /// Opens whatever url the caller passes, after the click sound.
    /// </summary>
    public void OnMoreGameBttnClick(string url)
    {
        ButtonAudio.instance.ButtonAudioPlay();
        Application.OpenURL(url);
    }
}

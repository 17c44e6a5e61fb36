/*
 * Runs the level list page. On enable it switches to the bottom banner, localizes the title, shows
 * the stored coin total, makes the title and reward button glow and subscribes to the
 * rewarded-video completion event. On disable it restores the materials, stops the glow and
 * unsubscribes. A completed rewarded video adds 200 coins once per enable.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Kakera;

public class LevelList : MonoBehaviour
{
    [Header("Localization of LevelList")]
    public Text[] allTextElements;
    public Text coinText;
    public Button[] buttons;
    public GameObject titleImage;
    public GameObject rewardBttn;
    private DateTime currentTime;
    private DateTime prevTime;
    public Button rewardedButton;
    private bool activeReward;
    private void OnEnable()
    {
        Admob.Instance.HideBannerAds();
        Admob.Instance.ShowBottomBannerAds();
        SessionAssistant.main.SetRewardBttn();
        SetText();
        GLog.Log("Coins value..." + Database.Instance.GetString(Database.Key.COIN));
        // A missing coin key is created as "0"; otherwise the stored value goes to
        // SessionAssistant's levelListCoinText, which is a different field from coinText.
        if (!Database.Instance.HasKey(Database.Key.COIN))
        {
            coinText.text = "0";
            Database.Instance.PutString(Database.Key.COIN, "0");
        }
        else
        {
            SessionAssistant.main.levelListCoinText.text = Database.Instance.GetString(Database.Key.COIN);
        }
        if (rewardBttn.activeSelf)
        {
            // chipMaterials index 2 is applied here and index 0 in OnDisable, so the array needs
            // at least three entries.
            rewardBttn.GetComponent<Image>().material = SessionAssistant.main.chipMaterials[2];
            ChangeSpriteGlow.Instance.StartImageGlow();
        }
        titleImage.GetComponent<Image>().material = SessionAssistant.main.chipMaterials[2];
        ChangeSpriteGlow.Instance.StartImageGlow();
        // Reset on every enable so one reward can be granted per visit; the handler is added here
        // and removed in OnDisable, so repeated visits do not stack subscriptions.
        activeReward = false;
        Admob.Instance.OnCompletedRewardedVideo += CompletedRewardedVideo;
    }
    private void OnDisable()
    {
        if (rewardBttn.activeSelf)
        {
            rewardBttn.GetComponent<Image>().material = SessionAssistant.main.chipMaterials[0];
        }
        titleImage.GetComponent<Image>().material = SessionAssistant.main.chipMaterials[0];
        ChangeSpriteGlow.Instance.StopImageGlow();
        Admob.Instance.OnCompletedRewardedVideo -= CompletedRewardedVideo;
    }
    public void SetText()
    {
        Localization localization = GetComponent<Localization>();
        localization.LoadString();
        int i = 0;
        allTextElements[i].text = localization.GetString("selectLevel");
    }
    public void CheatButton()
    {
        // Writes Complete_1 through Complete_1000 as 1, then reloads the list.
        for (int i = 1; i < 1001; i++)
        {
            GPrefs.SetInt("Complete_" + i.ToString(), 1);
        }
        UIServer.main.BackToMainMenu("LevelList");
    }
    public void OnRewardBttnClick()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        Debug.Log("click on reward bttn");
        Admob.Instance.ShowRewardedVideoAds();
    }
    public void EnableScrollPanel()
    {
    }
    public void CompletedRewardedVideo()
    {
        // The guard keeps a repeated completion event from paying twice. Example: a stored "350"
        // becomes "550"; int.Parse throws if the stored text is not an integer.
        if (!activeReward)
        {
            activeReward = true;
            int coinCount = 200;
            Database.Instance.PutString(Database.Key.COIN, (int.Parse(Database.Instance.GetString(Database.Key.COIN)) + coinCount).ToString());
            Debug.Log("Coin.........." + Database.Instance.GetString(Database.Key.COIN));
            coinText.text = Database.Instance.GetString(Database.Key.COIN);
            rewardBttn.SetActive(false);
        }
    }
}

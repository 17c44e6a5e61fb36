/*
 * Drives the main menu. On enable it resets the ad banners, collapses the expandable button group
 * and marks First_Time. Its handlers play the click sound and then open a page, the leaderboard,
 * achievements or a URL, and the menu button toggles the group's animator.
 */
using UnityEngine;

public class MenuUIPage : MonoBehaviour
{
    public Animator menuButtonAnimator;
    public GameObject ringGameobj;
    public GameObject buttonGameobj;
    public bool is_MenuOpen;
    public bool is_InterstitialShow;
    
    private void OnEnable()
    {
        Admob.Instance.HideAllAds();
        Admob.Instance.HideBannerAds();
        Admob.Instance.ShowBottomBannerAds();
        is_MenuOpen = false;
        // Zero scale hides the group until MenuButtonClicked sets it back to 1.
        buttonGameobj.transform.localScale = new Vector3(0f, 0f, 0f);
        // First_Time becomes "true" when it is missing or "false"; any other stored value is left
        // as it is.
        if (!GPrefs.HasKey("First_Time"))
        {
            Debug.Log("Enter the Bonus First time......");
            GPrefs.SetString("First_Time", "true");
        }
            
        else if (GPrefs.GetString("First_Time") == "false")
        {
            Debug.Log("Enter the Bonus First time......");
            GPrefs.SetString("First_Time", "true");
        }
           
        // Set on the first enable and not cleared anywhere in this class.
        if (!is_InterstitialShow)
        {
            is_InterstitialShow = true;
        }
    }
    
    public void PlayButton()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        UIServer.main.ShowPage("LevelList");
    }
    public void FacebookButton()
    {

    }
    public void SettingsButton()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        UIServer.main.ShowPage("SettingsPanel");
    }
    public void MenuButtonClicked()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        buttonGameobj.transform.localScale = new Vector3(1f, 1f, 1f);
        ringGameobj.transform.localScale = new Vector3(1f, 1f, 1f);
        // Each click flips is_MenuOpen and passes the new state to the animator's isOpen
        // parameter, so clicks alternate between open and closed; both scales are set to 1 on
        // every click.
        if (!is_MenuOpen)
        {
            menuButtonAnimator.SetBool("isOpen", true);
            is_MenuOpen = true;
        }
        else
        {
            menuButtonAnimator.SetBool("isOpen", false);
            is_MenuOpen = false;
        }
    }
    public void ShopButton()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        UIServer.main.ShowPage("Store");
    }
   
    public void LeaderBoardButton()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        Leaderboard.instance.LeaderBoardButtonClick();
    }
    public void AchievementButton()
    {
        ButtonAudio.instance.ButtonAudioPlay();
        Achievement.instance.AchievementButtonClick();
    }
    public void MoreGamesButton(string url)
    {
        ButtonAudio.instance.ButtonAudioPlay();
        Application.OpenURL(url);
    }
}

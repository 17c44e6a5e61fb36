// Stand-in for the AdMob plugin's Admob class: ads are only logged, the rewarded video completes at once.
using UnityEngine;

public class Admob
{
    static Admob instance;

    public static Admob Instance
    {
        get
        {
            if (instance == null)
                instance = new Admob();
            return instance;
        }
    }

    public event System.Action OnCompletedRewardedVideo;

    public void HideBannerAds()
    {
        Debug.Log("Admob: hide banner ads");
    }

    public void ShowBottomBannerAds()
    {
        Debug.Log("Admob: show bottom banner ads");
    }

    public void HideAllAds()
    {
        Debug.Log("Admob: hide all ads");
    }

    public void ShowCustomBannerAds()
    {
        Debug.Log("Admob: show custom banner ads");
    }

    public void HideCustomBannerAds()
    {
        Debug.Log("Admob: hide custom banner ads");
    }

    public void ShowRewardedVideoAds()
    {
        Debug.Log("Admob: rewarded video plays");
        if (OnCompletedRewardedVideo != null)
            OnCompletedRewardedVideo();
    }
}

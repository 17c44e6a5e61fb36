/*
 * Opens the Google Play Games achievements screen from a button, signing in first when needed.
 * AchievementButtonClick checks the network and the shared sign-in state on
 * GooglePlayServiceInitialize. If the player is not signed in, it starts sign-in and tags the
 * request so the sign-in callback later calls ShowAchievements. ShowAchievements reports every
 * locally stored completion flag as a fully unlocked achievement before showing the UI, so unlocks
 * earned offline reach the service when the screen opens.
 */
using GooglePlayGames.BasicApi.SavedGame;
using System;
using UnityEngine;


public class Achievement : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. GooglePlayServiceInitialize.SignInCallback calls ShowAchievements through it,
    /// so this component must be awake before a sign-in finishes.
    /// </summary>
    public static Achievement instance;
    private static System.Action<bool> mSaveGameCallback = null;

    void Awake()
    {
        instance = this;
    }

    public void AchievementButtonClick()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            AlertPopUp.Instance.ShowAlertPopUp("noNetwork");
        }
        else if (GooglePlayServiceInitialize.Instance.isSignIn)
        {
            ShowAchievements();
        }
        else
        {
            GooglePlayServiceInitialize.Instance.SignIn();
            // Tells SignInCallback to open the achievements screen once authentication succeeds.
            GooglePlayServiceInitialize.Instance.signInType = GooglePlayServiceInitialize.SignInType.ACHIEVEMENT;
        }
    }

    public void ShowAchievements()
    {
        // Checks the platform's own session, not isSignIn, so nothing is reported or shown unless
        // the session is authenticated.
        if (GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
        {
            SubmitAllAchievementProgress();
            GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
        else
        {
            Debug.Log("Cannot show Achievements, not logged in");
        }
    }

    /// <summary>
    /// Each flag is independent and only the value 1 counts. All set flags are reported again every
    /// time the screen opens: for example, Complete_10 and Complete_100 both set gives two reports.
    /// </summary>
    public void SubmitAllAchievementProgress()
    {
        // Every flag found set is reported.
        if(GPrefs.GetInt("Complete_10") == 1)
        {
            SubmitAchievementProgress("ACHIEVEMENT_ID_PLACEHOLDER_10");
        }
        if (GPrefs.GetInt("Complete_50") == 1)
        {
            SubmitAchievementProgress("ACHIEVEMENT_ID_PLACEHOLDER_50");
        }
        if (GPrefs.GetInt("Complete_100") == 1)
        {
            SubmitAchievementProgress("ACHIEVEMENT_ID_PLACEHOLDER_100");
        }
        if (GPrefs.GetInt("Complete_200") == 1)
        {
            SubmitAchievementProgress("ACHIEVEMENT_ID_PLACEHOLDER_200");
        }
        if (GPrefs.GetInt("Complete_400") == 1)
        {
            SubmitAchievementProgress("ACHIEVEMENT_ID_PLACEHOLDER_400");
        }
        if (GPrefs.GetInt("Complete_600") == 1)
        {
            SubmitAchievementProgress("ACHIEVEMENT_ID_PLACEHOLDER_600");
        }
        if (GPrefs.GetInt("Complete_1000") == 1)
        {
            SubmitAchievementProgress("ACHIEVEMENT_ID_PLACEHOLDER_1000");
        }
    }

    //Submit Achievement
    void SubmitAchievementProgress(string MyID)
    {
        // Progress 100 marks the achievement as fully unlocked, and the result only goes to the
        // log.
        Social.ReportProgress(MyID, 100.0f, (bool success) => {
            if (success)
            {
                print("successfully reported Achievement");
            }
            else
            {
                print("Something... wrong on report score");
            }
        });

    }

}

/*
 * Opens the Google Play Games leaderboard UI from a button, signing in first when needed, in the
 * same way as Achievement. Before the UI is shown, the stored coin count is posted as the player's
 * score, so the board reflects the latest local total each time it opens.
 */
using UnityEngine;

public class Leaderboard : MonoBehaviour
{
    public static Leaderboard instance;
    private static System.Action<bool> mSaveGameCallback = null;

    void Awake()
    {
        instance = this;
    }

    public void LeaderBoardButtonClick()
    {
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            AlertPopUp.Instance.ShowAlertPopUp("noNetwork");
        }else if(GooglePlayServiceInitialize.Instance.isSignIn)
        {
            ShowLeaderBoard();
        }
        else
        {
            GooglePlayServiceInitialize.Instance.SignIn();
            // Makes SignInCallback call ShowLeaderBoard after a successful sign-in.
            GooglePlayServiceInitialize.Instance.signInType = GooglePlayServiceInitialize.SignInType.LEADERBOARD;
        }
    }

    public void ShowLeaderBoard()
    {
        if (GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
        {
            SubmitLeaderBoardScore();
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }
        else
        {
            Debug.Log("Cannot show LeaderBoard, not logged in");
        }
    }

    public void SubmitLeaderBoardScore()
    {
        // Checked again here because this method is public and can run without ShowLeaderBoard.
        // For example, COIN stored as "250" reports a score of 250.
        if(GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // An unset COIN counts as 0; a set one must hold an integer string.
            GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
                            Database.Instance.HasKey(Database.Key.COIN) ? int.Parse(Database.Instance.GetString(Database.Key.COIN)) : 0,
                            "LEADERBOARD_ID_PLACEHOLDER",
                            (bool success) => {
                Debug.Log("(Jewel Match) Leaderboard update success: " + success);
            });
        }
        
    }

    public void DisplayName()
    {
    }
}

/*
 * Keeps one persistent Google Play Games session holder across scenes and routes sign-in results
 * to the feature that asked for them. Start configures the platform with saved games, activates it
 * and loads GPrefs. Callers such as Achievement and Leaderboard call SignIn and set signInType.
 * SignInCallback then sets isSignIn and dispatches to the achievements UI, the leaderboard UI, or
 * a save or load of game data. A loading panel stays up from SignIn until the callback runs.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class GooglePlayServiceInitialize : MonoBehaviour
{
    public enum SignInType
    {
        LEADERBOARD,
        ACHIEVEMENT,
        LOADGAME,
        SAVEGAME,
        NONE
    }

    public SignInType signInType;

    public static GooglePlayServiceInitialize Instance;

    public bool isSignIn;

    void Awake()
	{
        // A second copy, for example from reloading the scene that holds this object, destroys
        // itself so Instance keeps pointing at the first.
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }else
        {
            Instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }

    private void OnEnable()
	{
        signInType = SignInType.NONE;
        isSignIn = false;
    }

    void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();

        // recommended for debugging:
        PlayGamesPlatform.DebugLogEnabled = true;

        PlayGamesPlatform.InitializeInstance(config);
        Debug.Log("After Initialize........");

        // Activate makes Play Games the active Social platform, which is what Achievement's
        // Social.ReportProgress call goes through.
        PlayGamesPlatform.Activate();
        Debug.Log("After Authenticate........");

        GPrefs.Load(null);
    }

    public void SignIn()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            AlertPopUp.Instance.ShowAlertPopUp("noNetwork");
        }
        else
        {
            LoadingPanel.Instance.ShowLoading("loading");
            Debug.Log("signInButton clicked!");
            // When the user is already authenticated, no callback follows. The loading panel is
            // hidden here instead, and any pending signInType action is not run.
            if (!PlayGamesPlatform.Instance.localUser.authenticated)
            {
                Debug.Log("Authenticated Successfull");
                // Sign in with Google Play Games
                PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);
            }
            else
            {
                LoadingPanel.Instance.HideLoading();
            }
        }
    }

    public void SignInCallback(bool success)
    {
        if (success)
        {
            isSignIn = success;
            LoadingPanel.Instance.HideLoading();
            Debug.Log("Signed in!");
            // With NONE, as set by SignInButtonClick, the flow ends after sign-in with nothing
            // further opened.
            if(signInType == SignInType.ACHIEVEMENT)
            {
                Achievement.instance.ShowAchievements();
            }else if(signInType == SignInType.LEADERBOARD)
            {
                Leaderboard.instance.ShowLeaderBoard();
            }else if(signInType == SignInType.SAVEGAME)
            {
                ReadWriteGameData.Instance.SaveGame();
            }else if(signInType == SignInType.LOADGAME)
            {
                ReadWriteGameData.Instance.LoadGameData();
            }
        }
        else
        {
            LoadingPanel.Instance.HideLoading();
            AlertPopUp.Instance.ShowAlertPopUp("signInFailed");
            Debug.Log("Sign-in failed...");
        }
    }

    public void SignInButtonClick()
    {
        SignIn();
        signInType = SignInType.NONE;
    }
}

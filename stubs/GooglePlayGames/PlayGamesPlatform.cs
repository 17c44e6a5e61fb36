// Stand-in for the Play Games plugin's PlayGamesPlatform: sign-in answers a second later, reports are logged.
using System.Collections;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser
    {
        public bool authenticated { get; internal set; }
    }

    public class PlayGamesCallbacks : MonoBehaviour { }

    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

        public readonly PlayGamesLocalUser localUser = new PlayGamesLocalUser();
        public readonly SavedGameClient SavedGame;
        PlayGamesCallbacks callbacks;

        PlayGamesPlatform() { SavedGame = new SavedGameClient(localUser); }

        /// <summary>
        /// The configuration is ignored, so saved games work whether or not EnableSavedGames was
        /// called.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { instance = new PlayGamesPlatform(); }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>
        /// silent is ignored; in the real plugin, true means sign-in shows no UI.
        /// </summary>
        public void Authenticate(System.Action<bool> callback, bool silent)
        {
            if (callbacks == null)
            {
                GameObject go = new GameObject("PlayGamesCallbacks");
                UnityEngine.Object.DontDestroyOnLoad(go);
                callbacks = go.AddComponent<PlayGamesCallbacks>();
            }
            callbacks.StartCoroutine(AnswerSignIn(callback));
        }

        IEnumerator AnswerSignIn(System.Action<bool> callback)
        {
            yield return new WaitForSeconds(1f);
            // Sign-in succeeds exactly when a network is reachable; no account is asked for.
            localUser.authenticated = Application.internetReachability != NetworkReachability.NotReachable;
            Report("sign in", callback);
        }

        void Report(string what, System.Action<bool> callback)
        {
            Debug.Log("PlayGames: " + what + (localUser.authenticated ? "" : " failed, not signed in"));
            if (callback != null) callback(localUser.authenticated);
        }

        public void ReportScore(long score, string board, System.Action<bool> callback) { Report("report score " + score + " to " + board, callback); }

        public void ReportProgress(string achievementID, double progress, System.Action<bool> callback) { Report("report progress " + progress + " of " + achievementID, callback); }

        public void ShowAchievementsUI() { Report("open achievements UI", null); }

        public void ShowLeaderboardUI() { Report("open leaderboard UI", null); }
    }
}

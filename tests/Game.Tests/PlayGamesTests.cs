/*
 * Tests Play Games sign-in, achievements, the leaderboard and cloud saves through the lines the
 * game writes into the captured log. The "offline" command makes network-dependent actions fail or
 * raise alerts. Once a test has signed in, later requests in the same test skip the loading panel.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayGamesTests : Play
{
    /// <summary>
    /// Splits the captured log into lines so that assertions match whole lines.
    /// </summary>
    string[] Lines() { return log.ToString().Split('\n'); }

    [Fact]
    public void SignInShowsLoadingAndSignsInASecondLaterOpeningNothing()
    {
        Start();
        Do("click SettingsButton");
        // The loading text appears at once, but sign-in completes only after about half a second.
        Assert.Contains("LoadingText: \"Loading...\"", Do("click SignInButton"));
        Assert.False(GooglePlayServiceInitialize.Instance.isSignIn);
        string screen = Do("wait 0.6");
        Assert.DoesNotContain("LoadingText", screen);
        Assert.True(GooglePlayServiceInitialize.Instance.isSignIn);
        Assert.Equal("SettingsPanel", UIServer.main.currentVisiblePage);
        // Signing in from the settings page opens no Play Games screen and touches no saved game.
        Assert.DoesNotContain("PlayGames: open", log.ToString());
        Assert.DoesNotContain("saved game", log.ToString());
        // The captured log is cleared so that the next check sees only the second click.
        log.GetStringBuilder().Clear();
        // A second click while signed in shows no loading and starts no new sign-in.
        Assert.DoesNotContain("LoadingText", Do("click SignInButton"));
        Assert.DoesNotContain("PlayGames: sign in", log.ToString());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SignInFailureAndNoNetworkShowTheirAlerts()
    {
        Start();
        Do("click SettingsButton");
        Do("click SignInButton");
        // Going offline after the sign-in click but before it completes turns the attempt into a
        // failure alert.
        Do("offline");
        string screen = Do("wait 0.5");
        Assert.DoesNotContain("LoadingText", screen);
        Assert.Contains("AlertText: \"Sign-in failed. Please try again.\"", screen);
        Assert.False(GooglePlayServiceInitialize.Instance.isSignIn);
        Do("click OkButton");
        // While offline, a new click shows the no-network alert without showing the loading text.
        screen = Do("click SignInButton");
        Assert.Contains("AlertText: \"No internet connection. Please check your network and try again.\"", screen);
        Assert.DoesNotContain("LoadingText", screen);
    }

    [Fact]
    public void AchievementsReportEverySetFlagAfterSigningIn()
    {
        // Completion flags are set before the start. Only flags that are set get reported, so the
        // one for 10 must be absent.
        GPrefs.SetInt("Complete_50", 1);
        GPrefs.SetInt("Complete_200", 1);
        GPrefs.SetInt("Complete_1000", 1);
        Start();
        Do("click MenuButton");
        Assert.Contains("LoadingText", Do("click AchievementButton"));
        Do("wait 1");
        string[] lines = Lines();
        foreach (string n in new[] { "50", "200", "1000" })
            Assert.Contains("PlayGames: report progress 100 of ACHIEVEMENT_ID_PLACEHOLDER_" + n, lines);
        Assert.DoesNotContain("PlayGames: report progress 100 of ACHIEVEMENT_ID_PLACEHOLDER_10", lines);
        Assert.Contains("PlayGames: open achievements UI", lines);
        log.GetStringBuilder().Clear();
        // Once signed in, the achievements screen opens without loading.
        Assert.DoesNotContain("LoadingText", Do("click AchievementButton"));
        Assert.Contains("PlayGames: open achievements UI", Lines());
        Do("offline");
        Assert.Contains("AlertText: \"No internet", Do("click AchievementButton"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void LeaderboardSubmitsCoinsUnsetAsZeroAfterSigningIn()
    {
        Start();
        Do("click MenuButton");
        Do("click LeaderboardButton");
        Do("wait 1");
        // The coin key has never been written, so the leaderboard receives 0.
        Assert.Contains("PlayGames: report score 0 to LEADERBOARD_ID_PLACEHOLDER", Lines());
        Assert.Contains("PlayGames: open leaderboard UI", Lines());
        Do("click PlayButton");
        Do("click RewardButton");
        Do("click BackButton");
        Do("click MenuButton");
        Do("click LeaderboardButton");
        // After a 200-coin reward, the score goes out without waiting, because the test is already
        // signed in.
        Assert.Contains("PlayGames: report score 200 to LEADERBOARD_ID_PLACEHOLDER", Lines());
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void CloudSaveSignsInFirstAndLoadRestoresThePrefs()
    {
        Start();
        GPrefs.SetString("Saved", "yes");
        Do("click SettingsButton");
        // Saving signs in first, and the one-second wait lets the save finish before the value is
        // changed and loaded back.
        Do("click SaveButton");
        Do("wait 1");
        GPrefs.SetString("Saved", "no");
        Do("click LoadButton");
        Assert.Equal("yes", GPrefs.GetString("Saved"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void LoadingWhenNothingWasSavedKeepsTheLocalPrefs()
    {
        Start();
        GPrefs.SetString("Saved", "yes");
        Do("click SettingsButton");
        Do("click LoadButton");
        Do("wait 1");
        // Loading with nothing saved logs a message and leaves the local value untouched.
        Assert.Contains("No saved game to load", Lines());
        Assert.Equal("yes", GPrefs.GetString("Saved"));
        Assert.Empty(Engine.exceptions);
    }
}

/*
 * Checks three popups: the offline alert, the loading panel with its spinner, and the quit popup
 * opened by Escape on the main menu. It reads their texts from the screen, the spinner angle from
 * its transform and quitting from Engine.quit.
 */
using System;
using UnityEngine;
using Xunit;

public class PopUpTests : Play
{
    [Fact]
    public void AlertShowsItsLocalizedMessageAndOkOrEscapeClosesIt()
    {
        Start();
        Do("click SettingsButton");
        Do("offline");
        string screen = Do("click SignInButton");
        Assert.Contains("AlertText: \"No internet connection. Please check your network and try again.\"", screen);
        Assert.Contains("OkText: \"OK\"", screen);
        // OK closes the alert, and so does Escape, leaving the settings page in place.
        Assert.DoesNotContain("AlertText", Do("click OkButton"));
        Do("click SignInButton");
        screen = Do("key Escape");
        Assert.DoesNotContain("AlertText", screen);
        Assert.Equal("SettingsPanel", UIServer.main.currentVisiblePage);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void LoadingShowsMessageAndSpinnerThatStopsWhenHidden()
    {
        Start();
        Do("click SettingsButton");
        Assert.Contains("LoadingText: \"Loading...\"", Do("click SignInButton"));
        Transform spinner = LoadingPanel.Instance.loadingImage.transform;
        float angle = spinner.eulerAngles.z;
        Engine.Frame();
        float step = spinner.eulerAngles.z - angle;
        // The spinner's z angle decreases from one frame to the next.
        Assert.True(step < 0f);
        string screen = Do("wait 1");
        // After sign-in finishes, the spinner is hidden and its angle stays the same for half a
        // second.
        Assert.DoesNotContain("Spinner", screen);
        angle = spinner.eulerAngles.z;
        Engine.Run(0.5f);
        Assert.Equal(angle, spinner.eulerAngles.z);
        // Showing the loading panel again restores the same per-frame step, compared to three
        // decimal places.
        LoadingPanel.Instance.ShowLoading("loading");
        Engine.Frame();
        angle = spinner.eulerAngles.z;
        Engine.Frame();
        Assert.Equal(step, spinner.eulerAngles.z - angle, 3);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void QuitPopUpGoesBackOpensMoreGamesAndQuits()
    {
        Start();
        // Escape on the main menu opens the quit popup.
        string screen = Do("key Escape");
        Assert.Contains("QuitText: \"Do you want to quit the game?\"", screen);
        Assert.Contains("MoreGamesText: \"More Games\"", screen);
        Do("click QuitMoreGamesButton");
        Assert.Contains("OpenURL: " + Scenes.MoreGamesUrl + "\n", log.ToString());
        // No returns to the menu without quitting. Yes sets Engine.quit.
        Do("click NoButton");
        Assert.Equal("MainMenu", UIServer.main.currentVisiblePage);
        Assert.False(Engine.quit);
        Do("key Escape");
        Do("click YesButton");
        Assert.True(Engine.quit);
    }
}

/*
 * Covers the main menu: its banner ad, its ring menu, and the buttons that open other pages. It
 * also covers how Escape moves back from each page, and how focus loss or a pause during a level
 * brings up the Pause page. The results come from the current page name, the captured log,
 * Time.timeScale and the rendered screen.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuShowsBannerRingAndOpensItsPages()
    {
        string screen = Start();
        // Standard error is redirected into log, so messages the game writes there can be checked
        // as text.
        Assert.Contains("Admob: show bottom banner ads", log.ToString());
        Assert.DoesNotContain("[ShopButton]", screen);
        // The ring opens and closes by toggling the animator's isOpen flag, and the shop button
        // shows only while the ring is open.
        Animator ring = GameObject.FindObjectsOfType<MenuUIPage>()[0].menuButtonAnimator;
        Assert.Contains("[ShopButton]", Do("click MenuButton"));
        Assert.True(ring.GetBool("isOpen"));
        Do("click MenuButton");
        Assert.False(ring.GetBool("isOpen"));
        Do("click MoreGamesButton");
        // More Games leaves the page unchanged and logs an OpenURL line.
        Assert.Contains("OpenURL: " + Scenes.MoreGamesUrl + "\n", log.ToString());
        Do("click ShopButton");
        Assert.Equal("Store", UIServer.main.currentVisiblePage);
        Assert.DoesNotContain("[ShopButton]", Do("click StoreBackButton"));
        Do("click PlayButton");
        Assert.Equal("LevelList", UIServer.main.currentVisiblePage);
        Do("click BackButton");
        Do("click SettingsButton");
        Assert.Equal("SettingsPanel", UIServer.main.currentVisiblePage);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void BackKeyActsPerPage()
    {
        Start();
        // Each command is paired with the page expected after it. For example, Escape goes from
        // help to settings, from the main menu to the quit popup, from a booster page to the
        // field, and from the field to pause and back.
        foreach (var (command, page) in new[] {
            ("click PlayButton", "LevelList"), ("key Escape", "MainMenu"),
            ("click SettingsButton", "SettingsPanel"), ("click HelpButton", "HelpPage"), ("key Escape", "SettingsPanel"), ("key Escape", "MainMenu"),
            ("click MenuButton", "MainMenu"), ("click ShopButton", "Store"), ("key Escape", "MainMenu"),
            ("key Escape", "Quit"), ("key Escape", "MainMenu"),
            ("click PlayButton", "LevelList"), ("click Level6", "Field"), ("click BombButton", "BoosterBomb"), ("key Escape", "Field"),
            ("key Escape", "Pause"), ("key Escape", "Field") })
        {
            Do(command);
            Assert.Equal(page, UIServer.main.currentVisiblePage);
        }
        Do("click PauseButton");
        Do("click PauseMenuButton");
        Do("click PlayButton");
        // Escape pressed right after RightButton, with no frame in between, leaves the level list
        // on screen.
        Engine.Click("RightButton");
        Engine.Key(KeyCode.Escape);
        Assert.Equal("LevelList", UIServer.main.currentVisiblePage);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void LeavingDuringALevelPausesItAndResumingReshowsThePausedTutorial()
    {
        Start();
        // Pausing the application on the main menu does not change the page.
        Do("pause");
        Assert.Equal("MainMenu", UIServer.main.currentVisiblePage);
        Do("resume");
        Do("click PlayButton");
        Do("click Level1");
        Do("wait 3");
        Assert.Contains("Hint: \"Swap", Do("click IntroNextButton"));
        Do("key Escape");
        Assert.Equal("Field", UIServer.main.currentVisiblePage);
        // When a level loses focus, the Pause page opens with time stopped and the tutorial hint
        // hidden. Resuming restores the time scale and shows the hint again.
        Engine.Send("OnApplicationFocus", false);
        string screen = Do("wait 0.5");
        Assert.Equal("Pause", UIServer.main.currentVisiblePage);
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("Hint", screen);
        Assert.Contains("Hint: \"Swap", Do("click ResumeButton"));
        Assert.Equal(1f, Time.timeScale);
        // OnApplicationPause is expected to behave the same as losing focus.
        Engine.Send("OnApplicationPause", true);
        Assert.DoesNotContain("Hint", Do("wait 0.5"));
        Assert.Equal("Pause", UIServer.main.currentVisiblePage);
        Assert.Contains("Hint: \"Swap", Do("click ResumeButton"));
        Assert.Empty(Engine.exceptions);
    }
}

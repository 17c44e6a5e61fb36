/*
 * Checks a set of panels: the daily bonus, the booster pages, the lose popup, panel transition
 * clips, the help page and the instruction pages. CPanel.uiAnimation counts clips that are still
 * running, and the lose page ignores clicks until those clips finish.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PageTests : Play
{
    [Fact]
    public void TheDailyBonusIsGivenOnceADayAndOkClosesIt()
    {
        string s = Start();
        SessionAssistant a = SessionAssistant.main;
        // The bonus text is built from the count and the type name, and the image name is the type
        // name with spaces removed.
        Assert.Contains("BonusText: \"You got " + a.differentboosterCount + " " + a.dailyBonusType + "!\"", s);
        Assert.Contains("BoosterCount: \"" + a.differentboosterCount + "\"", s);
        Assert.Contains("BoosterImage: <" + a.dailyBonusType.Replace(" ", "") + ">", s);
        // The bonus is already credited when the first screen appears.
        Assert.Equal(a.differentboosterCount, BoosterStore.GetItemBalance(a.dailyBonusType));
        Assert.DoesNotContain("BonusText", Do("click BonusOkButton"));
        // The engine is reset and the saved prefs are reloaded, so a second start on the same day
        // shows no bonus.
        Engine.Reset();
        GPrefs.Load();
        Assert.DoesNotContain("BonusText", Start());
    }

    [Fact]
    public void BoosterPagesShowTheirTitleAndCancelBackToTheField()
    {
        Start();
        Do("click PlayButton");
        Do("click Level4");
        // Each booster opens a page named "Booster" plus the booster name with its title, and its
        // cancel button returns to the field.
        var titles = new[] { ("Bomb", "Tap a jewel to blow it up with its neighbours"), ("Cut", "Tap a jewel to remove it"), ("Switch", "Tap two jewels to switch them") };
        foreach (var (booster, title) in titles)
        {
            Assert.Contains("Title: \"" + title + "\"", Do("click " + booster + "Button"));
            Assert.Equal("Booster" + booster, UIServer.main.currentVisiblePage);
            Do("click Booster" + booster + "CancelButton");
            Assert.Equal("Field", UIServer.main.currentVisiblePage);
        }
    }

    [Fact]
    public void TheLosePageReplaysOrGoesToTheMenuButNotWhileAPanelAnimates()
    {
        Start();
        Do("click PlayButton");
        Do("click Level4");
        SessionAssistant.main.score = 500;
        UIServer.main.ShowPage("LosePopUp");
        // Both clicks arrive while the popup is still animating, so neither takes effect and the
        // popup is still showing after 0.5 s.
        Engine.Click("ReplayButton");
        Engine.Click("LoseMenuButton");
        string s = Do("wait 0.5");
        Assert.Equal("LosePopUp", UIServer.main.currentVisiblePage);
        foreach (string text in new[] { "Failed: \"Level Failed\"", "Oops: \"Oops!\"", "Score: \"Score\"", "ReplayText: \"Replay\"", "MenuText: \"Menu\"" })
            Assert.Contains(text, s);
        // Replay restarts Level4, which shows its objective again and resets the score to 0.
        Assert.Contains("ObjectiveText: \"Remove 4 blocks in 25 moves\"", Do("click ReplayButton"));
        Assert.Equal(0, SessionAssistant.main.score);
        UIServer.main.ShowPage("LosePopUp");
        Do("wait 0.5");
        Do("click LoseMenuButton");
        Assert.Equal("MainMenu", UIServer.main.currentVisiblePage);
        // Going to the menu from the lose page sets winPageNotShow.
        Assert.True(SessionAssistant.main.winPageNotShow);
    }

    [Fact]
    public void PanelsShowAndHideThroughTheirClipsCountedInUiAnimation()
    {
        Start();
        GameObject menu = GameObject.FindObjectsOfType<MenuUIPage>()[0].gameObject;
        Engine.Click("PlayButton");
        // Clicking Play starts two clips, one for the menu going out and one for the list coming
        // in.
        Assert.Equal(2, CPanel.uiAnimation);
        Assert.True(menu.activeSelf);
        Engine.Run(0.2f);
        // The menu is still active at 0.2 s and inactive by 0.35 s, and at that point the clip
        // count is back to 0.
        Assert.True(menu.activeSelf);
        Engine.Run(0.15f);
        Assert.False(menu.activeSelf);
        Assert.Equal(0, CPanel.uiAnimation);
        Assert.Equal("LevelList", UIServer.main.currentVisiblePage);
        GameObject list = ChangeLevelSelectionPage.Instance.transform.parent.gameObject;
        // Clicking Back and then Play 0.1 s apart still ends with the list shown, the menu hidden
        // and no clips counted.
        Engine.Click("BackButton");
        Engine.Run(0.1f);
        Engine.Click("PlayButton");
        Engine.Run(0.5f);
        Assert.True(list.activeSelf && !menu.activeSelf);
        Assert.Equal(0, CPanel.uiAnimation);
    }

    [Fact]
    public void HelpShowsItsTextsFromTheTopAndGoesBackToSettings()
    {
        Start();
        Do("click SettingsButton");
        string s = Do("click HelpButton");
        HelpPage help = GameObject.FindObjectsOfType<HelpPage>()[0];
        Assert.Contains("HelpText1: \"Help\"", s);
        // Every text element on the help page is filled in.
        Assert.DoesNotContain(help.allTextElements, t => t.text == "");
        Assert.Equal(1f, help.helpPage.verticalNormalizedPosition);
        // The scroll position was changed before leaving, yet reopening help starts at the top
        // again.
        help.helpPage.verticalNormalizedPosition = 0.3f;
        Do("click HelpBackButton");
        Assert.Equal("SettingsPanel", UIServer.main.currentVisiblePage);
        Do("click HelpButton");
        Assert.Equal(1f, help.helpPage.verticalNormalizedPosition);
    }

    [Fact]
    public void InstructionPagesFollowOneAnotherAndWrap()
    {
        Start();
        Do("click SettingsButton");
        Assert.Contains("InstructionPage1", Do("click HelpButton"));
        foreach (string page in new[] { "InstructionPage2", "InstructionPage3", "InstructionPage1" })
        {
            string s = Do("click NextInstructionButton");
            Assert.Contains(page, s);
            // Exactly one instruction object is tagged at any time, and the third click wraps back
            // to page 1.
            Assert.Single(GameObject.FindGameObjectsWithTag("Instruction"));
        }
    }
}
